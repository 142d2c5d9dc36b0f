/*
 * While enabled, shows the root's Canvas/Makers panel and sets the ShowMakersList animator flag;
 * on disable it hides the panel and clears the flag. StartMakers can also be called directly.
 */
using UnityEngine;

public class Makers : MonoBehaviour {

    

	// Use this for initialization
    void OnEnable()
    {
        StartMakers();  
    }

    public void StartMakers()
    {
        transform.root.Find("Canvas/Makers").gameObject.SetActive(true);
        ItemsAnimator.SetBool("ShowMakersList", true);
   
    }
    void OnDisable()
    {
        transform.root.Find("Canvas/Makers").gameObject.SetActive(false);
        ItemsAnimator.SetBool("ShowMakersList", false);
        enabled = false;
    }

    public Animator ItemsAnimator;

}
