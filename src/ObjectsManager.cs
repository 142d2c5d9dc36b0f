/*
 * Runs one timed round over this object's children, each an ObjectSelection whose tag holds its
 * points. Start totals the points of the counted children and starts a 60-second countdown. The
 * round ends when no counted child is still active or when time runs out. Finish rates the score,
 * shows stars, saves the results and returns to the select scene. FindActiveObject spends a help
 * to reveal remaining collectibles, at a cost in time.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Easy through UltraHard map to the digits 1 to 6 in Finish's save keys and select scenes.
/// </summary>
public enum DifficultLevel
{
    Easy,
    Normal,
    Hard,
    VeryHard,
    SuperHard,
    UltraHard
}

public class ObjectsManager : MonoBehaviour
{

    public DifficultLevel DifficultyLevel;

    public GameObject ItemTemplate;
    string BackLevel = "3- SelectLevel";
    public UnityEngine.UI.Text CanvasTime;
    int time = 60;
    public GameObject Stars;
    public GameObject StarLeft;
    public GameObject StarRight;
    public GameObject TryIsNeeded;
    public GameObject WinParticle;

    int IgnoredObject;
    int AmountOfObjects;
    int TotalScore;
    int ExtraScore;

    /// <summary>
    /// Rises by one per reported click. Help only reveals children whose PalletteNumber is at most
    /// this value, so numbers above 7 become eligible one per click.
    /// </summary>
    int DeletedObjectNumber = 7;

    public GameObject MoveParticle;
    public UnityEngine.UI.Text Score;
    public UnityEngine.UI.Text HelpText;

    public Transform HelpParticle;
    public float HelpParticleZvalue = 4;
    public int MinimumTimeForAddingHelp = 40;

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
            if (transform.GetChild(i).GetComponent<ObjectSelection>().AddingToList)
                TotalScore += int.Parse(transform.GetChild(i).gameObject.tag);

        // Started by name so that StopCoroutine("CounterDown") in Finish and FindActiveObject can
        // stop it and restart it with a new time.
        StartCoroutine("CounterDown", time);
    }

    public void DeletePallette(int PalletteNumber)
    {
        DeletedObjectNumber++;

        for (int i = 0; i < transform.childCount; i++)
            if (transform.GetChild(i).gameObject.activeSelf && transform.GetChild(i).GetComponent<ObjectSelection>().AddingToList)
                return;

        StartCoroutine(Finish());
    }

    IEnumerator CounterDown(int time)
    {
        while (time > 0)
        {
            // Decrements before displaying, so a start of 60 first shows 00:59, and 75 would show
            // 01:15.
            time--;
            TimeLeft = time;

            Minute = time / 60;
            Second = time - 60 * Minute;

            if (Minute < 10)
                FMinute = "0" + Minute;
            else
                FMinute = "" + Minute;
            if (Second < 10)
                FSecond = "0" + Second;
            else
                FSecond = "" + Second;


            CanvasTime.text = FMinute + ":" + FSecond;
            
            yield return new WaitForSeconds(1);
        }

        print("Time finished.");
        // Also reached at once when restarted with zero or less, e.g. a help taken with 11 seconds
        // left drops the time to -14.
        StartCoroutine(Finish());
    }

    int Minute;
    int Second;
    string FMinute = string.Empty;
    string FSecond = string.Empty;
    int TimeLeft;
    bool Finished;

    IEnumerator Finish()
    {
        Finished = true;

        StopCoroutine("CounterDown");

        float Skill;
        if (int.Parse(Score.text) > 0)
            Skill = 100 / ((float)TotalScore / int.Parse(Score.text));
        else
            Skill = 0;
        
        if (Skill <34)
        {
            StarLeft.SetActive(false);
            StarRight.SetActive(false);
            TryIsNeeded.SetActive(true);
        }
        else if (Skill >= 34 & Skill < 67)
        {
            StarLeft.SetActive(false);
        }
        else
        {
            WinParticle.SetActive(true);
            WinParticle.GetComponent<ParticleSystem>().Play();
        }

        // The build index and the difficulty digit join as text, e.g. index 12 on Easy gives 121,
        // saved as 121Skill and 121Score.
        string LN = null;
        if (DifficultyLevel == DifficultLevel.UltraHard)
        {
            LN = Application.loadedLevel + "6";
            BackLevel = "8- SelectLevel 6";
        }   
        if (DifficultyLevel == DifficultLevel.SuperHard)
        {
            LN = Application.loadedLevel + "5";
            BackLevel = "7- SelectLevel 5";
        }        
        if (DifficultyLevel == DifficultLevel.VeryHard)
        {
            LN = Application.loadedLevel + "4";
            BackLevel = "6- SelectLevel 4";
        }        
        if (DifficultyLevel == DifficultLevel.Hard)
        {
            LN = Application.loadedLevel + "3";
            BackLevel = "5- SelectLevel 3";
        }        
        if (DifficultyLevel == DifficultLevel.Normal)
        {
            LN = Application.loadedLevel + "2";
            BackLevel = "4- SelectLevel 2";
        }        
        if (DifficultyLevel == DifficultLevel.Easy)
        {
            LN = Application.loadedLevel + "1";
            BackLevel = "3- SelectLevel";
        }

        PlayerPrefs.SetInt(LN + "Skill", (int)Skill);
        PlayerPrefs.SetInt(LN + "Score", int.Parse(Score.text));
        PlayerPrefs.Save();

        Stars.SetActive(true);
        
        // Gives the star display four seconds before returning to the select scene.
        yield return new WaitForSeconds(4);
        Application.LoadLevel(BackLevel);
    }

    
    int HelpNumber = 3;
    int AddedHelpNumber;

    void FindActiveObject()
    {
        // Reads the count from HelpText, not HelpNumber; no help is given with 10 seconds or less
        // left or after the round ends.
        if (int.Parse(HelpText.text) < 1 || TimeLeft <= 10 || Finished)
            return;

        bool Shown = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each qualifying child is highlighted in turn, so the camera and the particle end at
            // the last one found.
            if (transform.GetChild(i).gameObject.activeSelf == true && transform.GetChild(i).gameObject.GetComponent<ObjectSelection>().AddingToList == true & transform.GetChild(i).GetComponent<ObjectSelection>().PalletteNumber <= DeletedObjectNumber)
            {
                Shown = true;
                MoveCamera((int)transform.GetChild(i).position.y);
                HelpParticle.position = new Vector3(transform.GetChild(i).position.x, HelpParticle.position.y, HelpParticle.position.z);
                HelpParticle.position = new Vector3(HelpParticle.position.x, transform.GetChild(i).position.y, HelpParticle.position.z);
                HelpParticle.position = new Vector3(HelpParticle.position.x, HelpParticle.position.y, HelpParticleZvalue);
                HelpParticle.gameObject.SetActive(true);
                HelpParticle.gameObject.GetComponent<ParticleSystem>().Play();
                HelpParticle.Find("CFXM4 Stars").gameObject.GetComponent<ParticleSystem>().Play();
            }
        }
        if (!Shown)
            return;
        HelpNumber--;
        HelpText.text = "" + HelpNumber;
        StopCoroutine("CounterDown");
        // The cost grows with each help used: after the first, HelpNumber is 2, which gives 15
        // extra seconds and 25 in all; the second costs 30 and the third 35.
        int ExtraPenalty = 10 + 5 * (3 - HelpNumber);
        TimeLeft -= 10 + ExtraPenalty;
        // CounterDown decrements first, so the display drops one more second: 50 left becomes 25
        // and shows 00:24.
        StartCoroutine("CounterDown", TimeLeft);

        if (HelpNumber == 0 && AddedHelpNumber < 2)
        {
            AddedHelpNumber++;
            // With the default MinimumTimeForAddingHelp, refills one help after 40 seconds the
            // first time and after 80 the second.
            StartCoroutine(AddHelp(MinimumTimeForAddingHelp * AddedHelpNumber));
        }
    }

    IEnumerator AddHelp(float time)
    {
        yield return new WaitForSeconds(time);
        HelpNumber ++;
        HelpText.text = "" + HelpNumber;
    }
    

    void MoveCamera(int ObjectY)
    {
        // The camera stays put if it is within half a unit; otherwise its y is clamped between
        // -2.52 and 1.38 and both borders are placed around it.
        if (Mathf.Abs(Camera.main.transform.position.y - ObjectY) < 0.5f)
            return;
        else if (ObjectY < -2.52f)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, -2.52f, Camera.main.transform.position.z);

            BlueBorderTop.position = new Vector3(BlueBorderTop.position.x, 0.29f, BlueBorderTop.position.z);
            BlueBorderBottom.position = new Vector3(BlueBorderBottom.position.x, -4.07f, BlueBorderBottom.position.z);
            
            
        }
        else if (ObjectY >1.38f)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 1.38f, Camera.main.transform.position.z);

            BlueBorderTop.position = new Vector3(BlueBorderTop.position.x, 4.29f, BlueBorderTop.position.z);
            BlueBorderBottom.position = new Vector3(BlueBorderBottom.position.x, -0.07f, BlueBorderBottom.position.z);
            

        }
        else
        {
            // ObjectY is an int, so this branch only sees -2, -1, 0 or 1.
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, ObjectY, Camera.main.transform.position.z);

            BlueBorderTop.position = new Vector3(BlueBorderTop.position.x, Camera.main.transform.position.y + 2.86f, BlueBorderTop.position.z);
            BlueBorderBottom.position = new Vector3(BlueBorderBottom.position.x, Camera.main.transform.position.y - 1.5f, BlueBorderBottom.position.z);
        }
    }

    public Transform BlueBorderTop;
    public Transform BlueBorderBottom;
    
}
