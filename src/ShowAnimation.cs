/*
 * When CanTest is not set, Start disables the FirstToMainPage animator and hides the three slide
 * objects; otherwise it leaves them as they are.
 */
using UnityEngine;

[System.Serializable]
public class ShowAnimation : MonoBehaviour {

	public bool					CanTest;
	public Animator 			FirstToMainPage;
	public GameObject			Slide1;
	public GameObject			Slide2;
	public GameObject			Slide3;

	public void Start () {
		if (CanTest != true)
		{
			FirstToMainPage.enabled = false;
			Slide1.SetActive(false);
			Slide2.SetActive(false);
			Slide3.SetActive(false);
		}
	}

	public void Main () {
	}
}
