/*
 * Forces landscape-left screen orientation when the scene starts.
 */
using UnityEngine;

public class Functions : MonoBehaviour
{

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        
    }
}
