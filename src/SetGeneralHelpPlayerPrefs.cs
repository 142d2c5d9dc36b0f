/*
 * Sets the ShowGeneralHelp preference to 0 whenever SetPlayerPrefs is called.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetGeneralHelpPlayerPrefs : MonoBehaviour {

	public void SetPlayerPrefs () {
		PlayerPrefs.SetInt("ShowGeneralHelp", 0);
	}

	public void Main () {
	}
}
