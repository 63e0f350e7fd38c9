/*
 * Resets the scroll content's vertical position to zero on enable and whenever Size is called.
 */
using UnityEngine;


public class ScrollEnable : MonoBehaviour
{
    private void OnEnable()
    {
        Size();
    }

    public void Size()
    {
        GetComponent<UnityEngine.UI.ScrollRect>().content.localPosition = new Vector2(GetComponent<UnityEngine.UI.ScrollRect>().content.localPosition.x, 0);
    }
}
