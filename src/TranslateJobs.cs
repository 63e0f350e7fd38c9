/*
 * On each enable, relabels the first nine dropdown options from the localization keys celeb0 to
 * celeb8, copies option 0 into the caption, and sets item and caption fonts from the saved Lang
 * value: arabic for ar, chinese for ma, otherwise normal.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TranslateJobs : MonoBehaviour
{
    public TMP_Dropdown dd;
    private void OnEnable()
    {
        // The dropdown needs at least nine options, or the index goes out of range.
        for (int i = 0; i < 9; i++)
        {
            dd.options[i].text = LocalizationManager.instance.GetLocalizedValue("celeb" + i.ToString());

            if (PlayerPrefs.GetString("Lang", "aaa" )== "ar")
            {
                dd.itemText.font = FindObjectOfType<LocalizationManager>().arabic;
            }
            else if (PlayerPrefs.GetString("Lang", "aaa") == "ma")
            {
                dd.itemText.font = FindObjectOfType<LocalizationManager>().chinese;
            }
            else
            {
                // Other languages, including the default aaa when nothing is saved, only switch
                // back to normal from arabic or chinese; any other font stays.
                if (dd.itemText.font == FindObjectOfType<LocalizationManager>().arabic || dd.itemText.font == FindObjectOfType<LocalizationManager>().chinese)
                {
                    dd.itemText.font = FindObjectOfType<LocalizationManager>().normal;
                }
            }


        }

       
       


        // The caption takes option 0's text whatever dd.value is.
        dd.captionText.text = dd.options[0].text;
        if (PlayerPrefs.GetString("Lang", "aaa") == "ar")
        {
            dd.captionText.font = FindObjectOfType<LocalizationManager>().arabic;
        }
        else if(PlayerPrefs.GetString("Lang", "aaa") == "ma")
        {
            dd.captionText.font = FindObjectOfType<LocalizationManager>().chinese;
        }
        else
        {
            if (dd.captionText.font == FindObjectOfType<LocalizationManager>().arabic || dd.captionText.font == FindObjectOfType<LocalizationManager>().chinese)
            {
                dd.captionText.font = FindObjectOfType<LocalizationManager>().normal;
            }
        }
    }
}
