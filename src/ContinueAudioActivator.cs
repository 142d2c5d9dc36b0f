/*
 * At scene start, tells the persistent Background Music object to play, and does nothing when
 * there is none.
 */
using UnityEngine;

public class ContinueAudioActivator : MonoBehaviour
{

    void Start()
    {
        if (GameObject.Find("Background Music"))
            GameObject.Find("Background Music").GetComponent<ContinueAudio>().PlayMusic(); 
    }
}
