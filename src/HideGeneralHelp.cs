/*
 * Destroys this help object at start when ShowGeneralHelp is saved as 0; a missing key keeps it
 * shown.
 */
using UnityEngine;

public class HideGeneralHelp : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("ShowGeneralHelp") && PlayerPrefs.GetInt("ShowGeneralHelp") == 0)
            Destroy(this.gameObject);
    }
}
