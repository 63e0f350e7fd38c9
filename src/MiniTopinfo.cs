/*
 * Shows the saved player name and avatar each time the object is enabled and whenever PutInfos is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MiniTopinfo : MonoBehaviour
{
    public Image nameImage;
    public Text nametxt;
    public List<Sprite> Avatars;

    private void OnEnable()
    {

        PutInfos();
            
    }

    #region affichage
    public void PutInfos()
    {

        nametxt.text = PlayerPrefs.GetString("name", "*********");
        // The stored avatar index must be within Avatars, and the default 0 needs at least one
        // sprite.
        nameImage.sprite = Avatars[PlayerPrefs.GetInt("avatar", 0)];
    }

    #endregion
}
