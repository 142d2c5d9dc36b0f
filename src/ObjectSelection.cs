/*
 * Makes an object collectible: a click hides it, adds its numeric tag to the Score text, reports a
 * positive PalletteNumber to ObjectsManager, and plays the manager's MoveParticle at the object's
 * position.
 */
using UnityEngine;

public class ObjectSelection : MonoBehaviour
{
    public int PalletteNumber;
    public bool AddingToList;
    GameObject MoveParticle;


    void OnMouseDown()
    {
        // Deactivating first matters: DeletePallette ends the round only when no active counted
        // child remains, so this object must already be inactive when it reports.
        gameObject.SetActive(false);
        UnityEngine.UI.Text Score = GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>();
        // The tag must parse as an integer, e.g. Score 12 with tag 5 gives 17.
        Score.text = "" + (int.Parse(Score.text) + int.Parse(gameObject.tag));
        if (PalletteNumber >0)
            GameObject.Find("Objects").GetComponent<ObjectsManager>().DeletePallette(PalletteNumber);

        #region HelpPart
        MoveParticle = transform.root.GetComponent<ObjectsManager>().MoveParticle;
        MoveParticle.transform.position = new Vector3(transform.position.x, MoveParticle.transform.position.y, MoveParticle.transform.position.z);
        MoveParticle.transform.position = new Vector3(MoveParticle.transform.position.x, transform.position.y, MoveParticle.transform.position.z);
        MoveParticle.transform.position = new Vector3(MoveParticle.transform.position.x, MoveParticle.transform.position.y, 
            transform.root.GetComponent<ObjectsManager>().HelpParticleZvalue);
        
        MoveParticle.gameObject.SetActive(true);
        MoveParticle.gameObject.GetComponent<ParticleSystem>().Play();
        #endregion
    }
}
