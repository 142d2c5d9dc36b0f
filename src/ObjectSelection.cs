using UnityEngine;

public class ObjectSelection : MonoBehaviour
{
    public int PalletteNumber;
    public bool AddingToList;
    GameObject MoveParticle;


    void OnMouseDown()
    {
        gameObject.SetActive(false);
        UnityEngine.UI.Text Score;
        Score = (UnityEngine.UI.Text)GameObject.Find("Score").GetComponent(typeof(UnityEngine.UI.Text));
        int temp;
        temp = int.Parse(Score.text) + int.Parse(gameObject.tag);
        Score.text = "" + temp;
        if (PalletteNumber >0)
            ((ObjectsManager)GameObject.Find("Objects").GetComponent(typeof(ObjectsManager))).DeletePallette(PalletteNumber);

        #region HelpPart
        MoveParticle = ((ObjectsManager)transform.root.GetComponent(typeof(ObjectsManager))).MoveParticle;
        MoveParticle.transform.position = new Vector3(transform.position.x, MoveParticle.transform.position.y, MoveParticle.transform.position.z);
        MoveParticle.transform.position = new Vector3(MoveParticle.transform.position.x, transform.position.y, MoveParticle.transform.position.z);
        MoveParticle.transform.position = new Vector3(MoveParticle.transform.position.x, MoveParticle.transform.position.y, 
            ((ObjectsManager)transform.root.GetComponent(typeof(ObjectsManager))).HelpParticleZvalue);
        
        MoveParticle.gameObject.SetActive(true);
        ((ParticleSystem)MoveParticle.gameObject.GetComponent(typeof(ParticleSystem))).Play();
        #endregion
    }
}
