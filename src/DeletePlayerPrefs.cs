/*
 * Erases all saved preferences, coins and scores included, each time this component is enabled.
 */
using UnityEngine;

public class DeletePlayerPrefs : MonoBehaviour
{

    void OnEnable()
    {
        PlayerPrefs.DeleteAll();
    }
}
