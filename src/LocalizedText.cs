/*
 * Fills the TextMeshProUGUI on the same GameObject with the manager's text for key, and sets its
 * font, wrapping and alignment for the current language code. OnEnable does this each time the
 * object is enabled, and ChangeKey does it right after replacing key. Each pass first calls
 * GetLocalizedValue, which already restyles the label, and then runs its own copy of the same
 * three language branches on that result. Both paths need LocalizationManager.instance set with
 * its table loaded, and a TextMeshProUGUI component on this GameObject.
 */
using UnityEngine;
using TMPro;

public class LocalizedText : MonoBehaviour
{
    /// <summary>
    /// The lookup key in the manager's table. OnEnable reads it, and ChangeKey overwrites it.
    /// </summary>
    public string key;//Make changes to this var in Inspector

    //set up localized text from file into anywhere belongs to a gameobject and the missing key text with this class we will get the localized text using key .

    void OnEnable()
    {
        TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();
        // Passing the label lets GetLocalizedValue set its font and alignment before the branches
        // below examine them.
        text.text = LocalizationManager.instance.GetLocalizedValue(key, text);

        //Handle Arabic text
        if (PlayerPrefs.GetString("Lang") == "ar")
        {
            // GetLocalizedValue has already flipped the left-side alignments, so this pass usually
            // finds a right-side value and changes nothing. For example, Left becomes Right in
            // that call and stays Right here.
            text.font = LocalizationManager.instance.arabic;
            text.enableWordWrapping = false;

            if (text.alignment == TextAlignmentOptions.Left)
            {
                text.alignment = TextAlignmentOptions.Right;
            }
            else if (text.alignment == TextAlignmentOptions.TopLeft)
            {
                text.alignment = TextAlignmentOptions.TopRight;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineLeft)
            {
                text.alignment = TextAlignmentOptions.BaselineRight;
            }
            else if (text.alignment == TextAlignmentOptions.BottomLeft)
            {
                text.alignment = TextAlignmentOptions.BottomRight;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineLeft)
            {
                text.alignment = TextAlignmentOptions.CaplineRight;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineLeft)
            {
                text.alignment = TextAlignmentOptions.MidlineRight;
            }
            else if (text.alignment == TextAlignmentOptions.Justified)
            {
                text.alignment = TextAlignmentOptions.MidlineRight;
            }
        }
        else if (PlayerPrefs.GetString("Lang") == "ma")
        {
            // The manager has already turned MidlineRight into Justified, and this branch has no
            // Justified rule. The label therefore ends Justified, and the MidlineRight to
            // MidlineLeft rule below cannot match after that call.
            text.font = LocalizationManager.instance.chinese;
            text.enableWordWrapping = true;

            if (text.alignment == TextAlignmentOptions.Right)
            {
                text.alignment = TextAlignmentOptions.Left;
            }
            else if (text.alignment == TextAlignmentOptions.TopRight)
            {
                text.alignment = TextAlignmentOptions.TopLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineRight)
            {
                text.alignment = TextAlignmentOptions.BaselineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BottomRight)
            {
                text.alignment = TextAlignmentOptions.BottomLeft;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineRight)
            {
                text.alignment = TextAlignmentOptions.CaplineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineRight)
            {
                text.alignment = TextAlignmentOptions.MidlineLeft;
            }
        }
        else if (text.font == LocalizationManager.instance.arabic || text.font == LocalizationManager.instance.chinese)
        {
            // The manager has already swapped an Arabic or Chinese font to normal, so the test
            // above is false after that call. The label then keeps the font and alignment the
            // manager gave it.
            text.font = LocalizationManager.instance.normal;
            text.enableWordWrapping = true;
            if (text.alignment == TextAlignmentOptions.Right)
            {
                text.alignment = TextAlignmentOptions.Left;
            }
            else if (text.alignment == TextAlignmentOptions.TopRight)
            {
                text.alignment = TextAlignmentOptions.TopLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineRight)
            {
                text.alignment = TextAlignmentOptions.BaselineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BottomRight)
            {
                text.alignment = TextAlignmentOptions.BottomLeft;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineRight)
            {
                text.alignment = TextAlignmentOptions.CaplineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineRight)
            {
                text.alignment = TextAlignmentOptions.MidlineLeft;
            }
        }
    }
    /// <summary>
    /// Switches the key at run time and refreshes the label at once, without waiting for OnEnable.
    /// The new key is stored even if the table lacks it, in which case the label shows the
    /// not-found text.
    /// </summary>
    public void ChangeKey(string newkey)
    {
        key = newkey;
        TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();

        
        // The lookup runs twice. The second call returns the same string and sees the font and
        // alignment set by the first. For example, under Arabic, Justified becomes MidlineRight
        // and then stays, because that branch has no rule for MidlineRight.
        text.text = LocalizationManager.instance.GetLocalizedValue(key,text);
        text.text = LocalizationManager.instance.GetLocalizedValue(key, text);
        if (PlayerPrefs.GetString("Lang") == "ar")
        {
            // These branches match OnEnable's, except that for "ma" and the other languages,
            // MidlineRight maps to Justified, as it does in the manager.
            text.font = LocalizationManager.instance.arabic;
            text.enableWordWrapping = false;

            if (text.alignment == TextAlignmentOptions.Left)
            {
                text.alignment = TextAlignmentOptions.Right;
            }
            else if (text.alignment == TextAlignmentOptions.TopLeft)
            {
                text.alignment = TextAlignmentOptions.TopRight;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineLeft)
            {
                text.alignment = TextAlignmentOptions.BaselineRight;
            }
            else if (text.alignment == TextAlignmentOptions.BottomLeft)
            {
                text.alignment = TextAlignmentOptions.BottomRight;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineLeft)
            {
                text.alignment = TextAlignmentOptions.CaplineRight;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineLeft)
            {
                text.alignment = TextAlignmentOptions.MidlineRight;
            }
            else if (text.alignment == TextAlignmentOptions.Justified)
            {
                text.alignment = TextAlignmentOptions.MidlineRight;
            }
        }
        else if (PlayerPrefs.GetString("Lang") == "ma")
        {
            // After the two lookups, a "ma" label can no longer be MidlineRight, so the last rule
            // of this branch does not change such a label.
            text.font = LocalizationManager.instance.chinese;
            text.enableWordWrapping = true;

            if (text.alignment == TextAlignmentOptions.Right)
            {
                text.alignment = TextAlignmentOptions.Left;
            }
            else if (text.alignment == TextAlignmentOptions.TopRight)
            {
                text.alignment = TextAlignmentOptions.TopLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineRight)
            {
                text.alignment = TextAlignmentOptions.BaselineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BottomRight)
            {
                text.alignment = TextAlignmentOptions.BottomLeft;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineRight)
            {
                text.alignment = TextAlignmentOptions.CaplineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineRight)
            {
                text.alignment = TextAlignmentOptions.Justified;
            }
        }
        else if (text.font == LocalizationManager.instance.arabic || text.font == LocalizationManager.instance.chinese)
        {
            // Reached only if the label still had the Arabic or Chinese font after both lookups;
            // GetLocalizedValue has normally already switched it to normal.
            text.font = LocalizationManager.instance.normal;
            text.enableWordWrapping = true;
            if (text.alignment == TextAlignmentOptions.Right)
            {
                text.alignment = TextAlignmentOptions.Left;
            }
            else if (text.alignment == TextAlignmentOptions.TopRight)
            {
                text.alignment = TextAlignmentOptions.TopLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BaselineRight)
            {
                text.alignment = TextAlignmentOptions.BaselineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.BottomRight)
            {
                text.alignment = TextAlignmentOptions.BottomLeft;
            }
            else if (text.alignment == TextAlignmentOptions.CaplineRight)
            {
                text.alignment = TextAlignmentOptions.CaplineLeft;
            }
            else if (text.alignment == TextAlignmentOptions.MidlineRight)
            {
                text.alignment = TextAlignmentOptions.Justified;
            }
        }
    }
}
