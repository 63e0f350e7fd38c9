/*
 * Switches to fullscreen at the current screen size when the object starts.
 */
using UnityEngine;

public class CamScript : MonoBehaviour
{
    void Start()
    {
        Screen.SetResolution(Screen.width, Screen.height, true);
    }
}
