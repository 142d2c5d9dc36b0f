/*
 * Warns about rapid repeated clicks: each click plays the root's audio and stamps the time into
 * the first empty slot of AlarmTimesNew, which needs at least three slots. When all three are
 * filled, TouchNotSuitable shows for 4.2 seconds. Each click's coroutine clears every slot 3
 * seconds after the click, or 7.2 seconds if it showed the panel, so the warning needs three
 * clicks within 3 seconds of the first.
 */
using UnityEngine;
using System.Collections;

public class FailedClickOrTouch : MonoBehaviour
{
    public float[] AlarmTimesNew;
    public GameObject TouchNotSuitable;

    IEnumerator OnMouseDown()
    {
        transform.root.gameObject.GetComponent<AudioSource>().Play();
        
        if (AlarmTimesNew[0] == 0)
            AlarmTimesNew[0] = Time.fixedTime;
        else if (AlarmTimesNew[1] == 0)
            AlarmTimesNew[1] = Time.fixedTime;
        else if (AlarmTimesNew[2] == 0)
            AlarmTimesNew[2] = Time.fixedTime;   

        if (AlarmTimesNew[0] != 0 & AlarmTimesNew[1] != 0 & AlarmTimesNew[2] != 0)
        {
            TouchNotSuitable.SetActive(true);
            yield return new WaitForSeconds(4.2f);
            TouchNotSuitable.SetActive(false);
        }
        
        
        yield return new WaitForSeconds(3);

        AlarmTimesNew[0] = 0;
        AlarmTimesNew[1] = 0;
        AlarmTimesNew[2] = 0;
    }
    
}
