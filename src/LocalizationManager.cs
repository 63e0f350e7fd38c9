/*
 * Loads one language's table of keys and texts from a Resources text asset, answers lookups from
 * it, and restyles TextMeshPro labels for Arabic and Chinese. Awake keeps one instance alive
 * across scene loads. Start runs GoWhenReady through LoadWithRetry. GoWhenReady takes the language
 * code from the PlayerPrefs key "Lang", choosing it from the system language on first run, then
 * calls the JSON or the XML loader. Both loaders rebuild the shared localizedText dictionary and
 * set isReady, which GetIsReady exposes. GetLocalizedValue reads that dictionary, so one of the
 * loaders must have run before it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Xml.Linq;
using ArabicSupport;

public class LocalizationManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake. When a second copy wakes, this field keeps pointing at the first one.
    /// </summary>
    public static LocalizationManager instance;

    /// <summary>
    /// Maps each key to its display text for the current language. It stays null until a loader
    /// runs, and each load replaces the whole dictionary.
    /// </summary>
    private Dictionary<string, string> localizedText;
    /// <summary>
    /// Set true by either loader once its table is built; nothing here sets it back to false.
    /// </summary>
    private bool isReady = false;

    /// <summary>
    /// Prefix of the text GetLocalizedValue returns when the table has no entry for a key.
    /// </summary>
    private string missingTextString = "Localized text not found";

    //public Fonts for language
    public TMP_FontAsset normal;
    /// <summary>
    /// Assigned in the Inspector. GetLocalizedValue and LocalizedText compare a label's current
    /// font with arabic and chinese to decide whether to switch it back to normal.
    /// </summary>
    public TMP_FontAsset arabic;
    public TMP_FontAsset chinese;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // The first manager wins: it was kept across scene loads with its table, so the newer
            // copy is destroyed.
            Destroy(gameObject);
            return;
        }

        // Only the first instance gets this far, so it alone persists when scenes change.
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()    {

        StartCoroutine(LoadWithRetry());

    }

    /// <summary>
    /// Runs one load and waits for it to finish. If localizedText is still null afterwards, it
    /// starts GoWhenReady a second time without waiting for it.
    /// </summary>
    public IEnumerator LoadWithRetry()
    {
        yield return StartCoroutine(GoWhenReady());
        if (localizedText == null)
        {
            StartCoroutine(GoWhenReady());
        }
        
    }
     
    public IEnumerator GoWhenReady()
    {

        // "aaa" is a default that stands for a key that was never stored. The language is
        // therefore picked only on first run, and later runs keep the saved code.
        if(PlayerPrefs.GetString("Lang","aaa") == "aaa")
        {
            PlayerPrefs.SetString("Lang", "en");

            SystemLanguage mySystemLanguage = Application.systemLanguage;
            string gameLanguage = "en";

            // Turns the device language into a file code. For example, Portuguese gives "pt" and
            // ChineseSimplified gives "ma". ChineseTraditional and any language not listed keep
            // "en".
            switch (mySystemLanguage)
            {
                case SystemLanguage.French:
                    gameLanguage = "fr";
                    break;

                case SystemLanguage.English:
                    gameLanguage = "en";
                    break;

                case SystemLanguage.Portuguese:
                    gameLanguage = "pt";
                    break;

                case SystemLanguage.Spanish:
                    gameLanguage = "es";
                    break;

                case SystemLanguage.Arabic:
                    gameLanguage = "ar";
                    break;
                case SystemLanguage.ChineseSimplified:
                    gameLanguage = "ma";
                    break;
                case SystemLanguage.ChineseTraditional:
                    gameLanguage = "en";
                    break;
            }

            PlayerPrefs.SetString("Lang", gameLanguage);
        }
        // Arabic reads an XML file through LoadLocalizedTextXml. Every other code reads JSON through
        // LoadLocalizedText. File names are "localizedText_" plus the code, for example
        // "localizedText_fr".
        if (PlayerPrefs.GetString("Lang") == "ar")
        {
            LoadLocalizedTextXml("localizedText_" + PlayerPrefs.GetString("Lang", "en"));
        }
        else
        {
            LoadLocalizedText("localizedText_" + PlayerPrefs.GetString("Lang", "en"));
        }

        // The load above finishes synchronously; this only makes the coroutine wait one frame
        // before it ends.
        yield return null;
    }

    /// <summary>
    /// Needs a TextAsset named fileName in a Resources folder, holding JSON in the LocalizationData
    /// shape: an "items" array of objects with key and value.
    /// </summary>
    public void LoadLocalizedText(string fileName)
    {

        TextAsset textAsset = Resources.Load<TextAsset>(fileName);


        LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(textAsset.text);
        // A fresh dictionary drops the keys of any earlier language. Dictionary.Add throws on a
        // repeated key, so each key may appear only once per file.
        localizedText = new Dictionary<string, string>();
        for (int i = 0; i < loadedData.items.Length; i++)
        {
            // With "ar", values go through ArabicFixer before they are stored, so lookups return
            // the processed string.
            if(PlayerPrefs.GetString("Lang") == "ar")
            {
                localizedText.Add(loadedData.items[i].key, ArabicFixer.Fix(loadedData.items[i].value));
            }
            else
            {
                localizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
            }
        }

        isReady = true;

    }

    /// <summary>
    /// Needs XML whose root element is Language. Each child element carries its key in a "key"
    /// attribute and its text as element content.
    /// </summary>
    public void LoadLocalizedTextXml(string fileName)
    {
        Debug.Log(fileName);
        TextAsset textAsset = Resources.Load<TextAsset>(fileName);

        XDocument rawItems = XDocument.Parse(textAsset.text);

        localizedText = new Dictionary<string, string>();

        
        // XElement.Value joins the text of any nested elements. Every child must have a key
        // attribute, or reading its Value fails.
        foreach (XElement item in rawItems.Element("Language").Elements())
        {
            if (PlayerPrefs.GetString("Lang") == "ar")
            {
                localizedText.Add(item.Attribute("key").Value, ArabicFixer.Fix(item.Value));
            }
            else
            {
                localizedText.Add(item.Attribute("key").Value, item.Value);
            }

        }

        isReady = true;

    }

    /// <summary>
    /// Returns the stored text for key, or missingTextString plus a space and the key; for example,
    /// a missing "title" gives "Localized text not found title". When a label is passed, the method
    /// also changes that label's font, wrapping and alignment to suit the current language.
    /// </summary>
    public string GetLocalizedValue (string key, TextMeshProUGUI text = null)
    {
        
        string result = missingTextString + " " + key;
        
        // localizedText exists only after a loader has run; GetIsReady tells callers whether one
        // has.
        if (localizedText.ContainsKey(key))
        {
            result = localizedText[key];
        }
        if (text != null)
        {
            // Arabic uses the Arabic font with no wrapping. Each left-side alignment becomes the
            // matching right-side one, Justified becomes MidlineRight, and centred alignments are
            // left unchanged.
            if (PlayerPrefs.GetString("Lang") == "ar")
            {
                text.font = instance.arabic;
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
                // "ma" is the code stored for ChineseSimplified. It uses the Chinese font with
                // wrapping, flips right-side alignments to the left, and turns MidlineRight into
                // Justified.
                text.font = instance.chinese;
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
            else if(text.font == instance.arabic || text.font == instance.chinese)
            {
                text.font = instance.normal;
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

        return result;
    }

    /// <summary>
    /// Lets other code wait until a loader has finished before it calls GetLocalizedValue.
    /// </summary>
    public bool GetIsReady()
    {
        return isReady;
    }

}
