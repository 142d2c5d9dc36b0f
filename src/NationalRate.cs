/*
 * Inspector data only: serializable per-level records, one with names, a build number and an
 * image, the other with difficulty, score, skill and an enabled flag, held in arrays next to star
 * sprites.
 */
using UnityEngine;

[System.Serializable]
public class LevelDescriptions{
    public string Name;
    public string FarsiName;
    public int BuildNum;
    public Sprite image;
}

[System.Serializable]
public class LevelDescription
{
    public string Name;
    public DifficultLevels HardLevel;
    public int Score;
    public int Skill;
    public bool Enabled;
}

public class NationalRate : MonoBehaviour {

    public Transform LevelsInScene;

    public Sprite EnabledLevelBackground;
    

    public LevelDescription[] Level;
    public Sprite[] Stars;

    

    public LevelDescriptions[] LevelDescription;

}
