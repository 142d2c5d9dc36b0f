/*
 * Button handlers: one quits the application and the other erases all saved preferences.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void OnExit()
    {
        Application.Quit();
    }
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

}
