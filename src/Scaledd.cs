/*
 * Sizes two rects and a vertical layout's spacing from screen height once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scaledd : MonoBehaviour
{


    [SerializeField]
    private RectTransform parenttemplate;
    [SerializeField]
    private RectTransform enfantitem;
    [SerializeField]
    private VerticalLayoutGroup vlgcontent;


    // Start is called before the first frame update
    void Start()
    {
        // At a screen height of 1080: template 270, item about 32.7, spacing 10.8.
        parenttemplate.sizeDelta = new Vector2(parenttemplate.sizeDelta.x, Screen.height/4f);
        enfantitem.sizeDelta = new Vector2(enfantitem.sizeDelta.x, Screen.height / 33f);
        vlgcontent.spacing = Screen.height / 100f;
    }


}
