using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpalshScreenQIText : MonoBehaviour
{
    public TextMeshProUGUI text;

    // Start is called before the first frame update
    void Start()
    {
        // Only "fr" gets "QI". Any other or unset language shows "IQ".
        if(PlayerPrefs.GetString("Lang","aaa")=="fr") text.text = "QI";
        else text.text = "IQ";


    }


}
