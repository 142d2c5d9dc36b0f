/*
 * Loads a scene whenever this component is enabled, so enabling it acts as a menu action. A static
 * field carries the chosen difficulty across scenes. With no LevelName, the select scene for that
 * difficulty loads. A paid level loads only once it is unlocked; unlocking spends saved coins, and
 * a shortfall shows NeedCoins instead.
 */
using UnityEngine;
using System.Collections;


public enum DifficultLevels
{
    Easy,
    Normal,
    Hard,
    VeryHard,
    SuperHard,
    UltraHard
}

public class LoadLevel : MonoBehaviour
{
    
    public string LevelName;
    public int LevelNumber;
    /// <summary>
    /// Difficulty counts from 1; 0 inherits the last difficulty chosen, through
    /// StaticLevelDifficult.
    /// </summary>
    public int LevelDifficult;
    public static int StaticLevelDifficult;

    public int Coins;
    public GameObject NeedCoins;
    public UnityEngine.UI.Text CoinsText;
    
    void OnEnable()
    {
        if (LevelDifficult > 0)
            StaticLevelDifficult = LevelDifficult;
        else if (StaticLevelDifficult > 0)
            LevelDifficult = StaticLevelDifficult;

        if (!string.IsNullOrEmpty(LevelName))
            if (Coins <= 0)
                Application.LoadLevel(LevelName);
            else if (PlayerPrefs.GetInt(LevelNumber.ToString() + LevelDifficult + "Score") > 0 )
                Application.LoadLevel(LevelName);
            else if(PlayerPrefs.GetInt("Coins") >= Coins)
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - Coins);
                // Stores 1 as the unlocked marker, so the next visit skips the charge.
                PlayerPrefs.SetInt(LevelNumber.ToString() + LevelDifficult + "Score", 1);
                Application.LoadLevel(LevelName);
            }
            else
            {
                CoinsText.text = Coins.ToString();
                NeedCoins.SetActive(true);
                // Disabling allows a later re-enable, which runs this check again.
                enabled = false;
            }
        else
        {
            if (StaticLevelDifficult == 1)
                LevelName = "3- SelectLevel";
            else if (StaticLevelDifficult == 2)
                LevelName = "4- SelectLevel 2";
            else if (StaticLevelDifficult == 3)
                LevelName = "5- SelectLevel 3";
            else if (StaticLevelDifficult == 4)
                LevelName = "6- SelectLevel 4";
            else if (StaticLevelDifficult == 5)
                LevelName = "7- SelectLevel 5";
            else if (StaticLevelDifficult == 6)
                LevelName = "8- SelectLevel 6";
            
            Application.LoadLevel(LevelName);
            
        }
    }

    IEnumerator Makers()
    {
        transform.root.Find("Canvas/Makers").gameObject.SetActive(true);

        yield return new WaitForSeconds(60);       

        transform.root.Find("Canvas/Makers").gameObject.SetActive(false);
    }
    
    void OpenURL()
    {
        Application.OpenURL("http://www.adventure-game.example");
    }
}
