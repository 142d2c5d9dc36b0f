using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SelectLevelOfDifficult : MonoBehaviour {

	public Transform	LevelsParent;
	public int[]		LevelNumbersInEachRate;
	public Sprite[]		LevelEnabledImages;

	public void Main () {
	}
}

[System.Serializable]
public enum DifficultLevel {Easy, Normal, Hard, VeryHard, SuperHard, UltraHard};

[System.Serializable]
public enum DifficultLevels {Easy, Normal, Hard, VeryHard, SuperHard, UltraHard};
