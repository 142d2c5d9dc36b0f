using UnityEngine;

public class CheckLastLaunch : MonoBehaviour
{

    void Start()
    {
        string Alarm = PlayerPrefs.GetString("LastLaunchTime");
        if (Alarm == System.String.Empty)
        {
            PlayerPrefs.SetString("LastLaunchTime", System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("Coins", 0);
        }
    }

    
}
