/*
 * Holds a ranking row's image and text fields and sets the row's height to 7% of screen height on
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Ranking : MonoBehaviour
{
    public Image img;
    public Text nom;
    public TextMeshProUGUI qi;
    public TextMeshProUGUI per;
    public TextMeshProUGUI classement;
    private void Start()
    {
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0,0.07f*Screen.height);
    }
}
