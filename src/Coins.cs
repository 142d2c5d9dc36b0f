/*
 * Shows the saved coin balance in the assigned text when the scene starts.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    public UnityEngine.UI.Text Coin;
    void Start()
    {
        Coin.text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
