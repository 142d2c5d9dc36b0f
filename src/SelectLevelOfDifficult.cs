/*
 * Holds a parent transform, an int array and a sprite array as inspector fields, with no behavior
 * of its own.
 */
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
