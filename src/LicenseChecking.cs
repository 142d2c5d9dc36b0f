/*
 * When a reference code is saved, points the linked LoadLevel at the main page and sends a web
 * request with the saved phone number; LoadLevel reads LevelName in OnEnable, so the redirect only
 * works if it is enabled afterwards.
 */
using UnityEngine;

public class LicenseChecking : MonoBehaviour {

    public LoadLevel loadLevel;

	// Use this for initialization
	void Start () {
	    if(PlayerPrefs.GetString("SJ2ReferenceCode") != string.Empty)
        {
            loadLevel.LevelName = "1- MainPage";
            WWW TestConnection = new WWW("http://activation.example/GamerInitializing.php?from=" + PlayerPrefs.GetString("PlayerPhoneNumber") + "&to=SJ-Android-2");
        }
	}
}
