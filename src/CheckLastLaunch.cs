/*
 * On first launch, when no LastLaunchTime is saved, records the current time and sets the coin
 * balance to zero.
 */
using UnityEngine;

public class CheckLastLaunch : MonoBehaviour
{

    void Start()
    {
        string LastLaunchTime = PlayerPrefs.GetString("LastLaunchTime");
        if (LastLaunchTime == System.String.Empty)
        {
            PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("Coins", 0);
        }
    }

    
}
