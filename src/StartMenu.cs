/*
 * Opening screen: restores the saved name, avatar and date dropdown indices from PlayerPrefs,
 * enables purchasing, and after five seconds routes to the preferences panel when no name or
 * avatar is saved, or to the main menu otherwise. OnValidatePref stores the form, refreshes every
 * TopInfo and moves on to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StartMenu : MonoBehaviour
{

    public GameObject pref;
    public InputField myname;
    public Button Avatar1;
    public Button Avatar2;
    public TMP_Dropdown dd1;
    public TMP_Dropdown dd2;
    public TMP_Dropdown dd3;
    public int selectedavatar;
    public GameObject menu;
    public Purchaser pur;
    // Start is called before the first frame update
    void Start()
    {
        Avatar1.onClick.AddListener(() => { SelectAvatar1(); });
        Avatar2.onClick.AddListener(() => { SelectAvatar2(); });
        dd3.options = new List<TMP_Dropdown.OptionData>();
        // Year options run from 2012 down to 1913. They are filled before dd3.value is set so the
        // saved index has an entry; the default index 15 is 1997.
        for (int i = 0; i < 100; i++)
        {
            dd3.options.Add(new TMP_Dropdown.OptionData((2012 - i).ToString()));
        }
        myname.text = PlayerPrefs.GetString("name", string.Empty);
        if (PlayerPrefs.GetInt("avatar") == 1)
        {
            SelectAvatar1();
        }
        else if (PlayerPrefs.GetInt("avatar") == 2)
        {
            SelectAvatar2();
        }
        dd1.value = PlayerPrefs.GetInt("day", 25);
        dd2.value = PlayerPrefs.GetInt("month", 11);
        dd3.value = PlayerPrefs.GetInt("year", 15);
        pur.DoEnablePurchasing();
        StartCoroutine(WaitAndClick());
    }

    IEnumerator WaitAndClick()
    {
        yield return new WaitForSeconds(5);
        OnClick();
    }
    void SelectAvatar1()
    {
        // The highlight is the Image on each button's grandparent, and only the chosen one stays
        // enabled.
        Avatar2.transform.parent.parent.GetComponent<Image>().enabled = false;
        Avatar1.transform.parent.parent.GetComponent<Image>().enabled = true;
        selectedavatar = 1;
    }
    void SelectAvatar2()
    {
        Avatar1.transform.parent.parent.GetComponent<Image>().enabled = false;
        Avatar2.transform.parent.parent.GetComponent<Image>().enabled = true;
        selectedavatar = 2;
    }
    public void OnClick()
    {
        // Checks the saved values, not the form, so a stored avatar of 0 (none chosen) keeps
        // sending the player to the preferences.
        if (PlayerPrefs.GetString("name", string.Empty) == string.Empty || PlayerPrefs.GetInt("avatar", 0) == 0)
        {
            pref.SetActive(true);
        }
        else
        {
            menu.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    public void OnValidatePref()
    {
        // Names containing Arabic glyphs go through ArabicFixer before they are stored.
        if (ArabicSupport.ArabicFixer.HasArabicGlyphs(myname.text))
        {
            PlayerPrefs.SetString("name", ArabicSupport.ArabicFixer.Fix(myname.text));
        }
        else
        {
            PlayerPrefs.SetString("name", myname.text);
        }
        
        // Dropdown indices are stored, not the day, month or year text.
        PlayerPrefs.SetInt("avatar", selectedavatar);
        PlayerPrefs.SetInt("day", dd1.value);
        PlayerPrefs.SetInt("month", dd2.value);
        PlayerPrefs.SetInt("year", dd3.value);
        foreach (var item in FindObjectsOfType<TopInfo>())
        {
            item.PutInfos();
        }
        menu.SetActive(true);
        gameObject.SetActive(false);
    }

}
