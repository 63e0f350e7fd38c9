/*
 * Fills the panel from PlayerPrefs each time it is enabled with the name, the avatar sprite at the
 * saved index and the higher of two saved scores; BackInfo shows the start menu and its pref
 * object again.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TopInfo : MonoBehaviour
{
    public Image nameImage;
    public Text nametxt;
    public TextMeshProUGUI qi;
    public Button backinfo;
    public List<Sprite> Avatars;
    public StartMenu sm;

    private void OnEnable()
    {
       PutInfos();
    }
    public void BackInfo() {
        sm.gameObject.SetActive(true);
        sm.pref.gameObject.SetActive(true);
    }
    public void PutInfos() {
        nametxt.text = PlayerPrefs.GetString("name", "*********");
        nameImage.sprite = Avatars[PlayerPrefs.GetInt("avatar", 0)];
        // Both scores at 0 count as none and show ***; otherwise qi1 80 and qi2 112 show 112.
        if (PlayerPrefs.GetInt("qi1", 0) == 0 && PlayerPrefs.GetInt("qi2", 0) == 0) qi.text = "***";
        else
        {
            qi.text = Mathf.Max(PlayerPrefs.GetInt("qi1", 0), PlayerPrefs.GetInt("qi2", 0)).ToString();
        }
    }
}
