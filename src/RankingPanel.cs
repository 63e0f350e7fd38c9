/*
 * Shows a ranking panel with two views: a celebrity list loaded from a per-language data resource
 * and sorted by QI, and an online leaderboard taken from dreamloLeaderBoard. On enable it starts
 * the score request, fills the player's own name, avatar, score and percentage from PlayerPrefs,
 * then after one frame shows the celebrity view. SetGlobal and SetCelebrities switch views: each
 * restyles the two tab buttons, destroys the existing Ranking rows with Clean, instantiates new
 * rows under parent and resets the scroll position. The leaderboard view waits frame by frame
 * until myscores is set.
 */
using ArabicSupport;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel : MonoBehaviour
{
    /// <summary>
    /// Indexed both by the stored avatar preference for the player and by each leaderboard entry's
    /// seconds field, so both values must stay below the list's count.
    /// </summary>
    public List<Sprite> Avatars;
    public GameObject celebbtn;
    public GameObject globalbtn;
    /// <summary>
    /// Row prefabs for leaderboard entries (otherr) and celebrity entries (celebr); each must carry
    /// a Ranking component, which is read right after instantiation.
    /// </summary>
    public GameObject otherr;
    public GameObject celebr;

    /// <summary>
    /// Rows are created under this transform; Clean finds them only while it lies beneath this
    /// panel, and parent.parent.parent must hold a ScrollEnable.
    /// </summary>
    public Transform parent;
    /// <summary>
    /// Celebrity data sorted by QI, highest first; every celebrity view, filtered or not, is built
    /// from it.
    /// </summary>
    public List<Mec> all;
    public TextMeshProUGUI myname;
    public TextMeshProUGUI myqi;
    public TextMeshProUGUI myper;
    public TextMeshProUGUI myrank;
    public Image Myavatar;
    public dreamloLeaderBoard dlb;
    /// <summary>
    /// The selected index filters celebrities by their fc value; index 0 means no filter.
    /// </summary>
    public TMP_Dropdown dd;
    public TextMeshProUGUI label;

    /// <summary>
    /// Null until the leaderboard scores are available; PutLeaderboard defers while it stays null.
    /// </summary>
    public List<dreamloLeaderBoard.Score> myscores;
    /// <summary>
    /// The dropdown's one listener, SetCelebrities, is set again on every enable.
    /// </summary>
    private void OnEnable()
    {
        // Looked up again on every enable, replacing any reference set in the inspector.
        dlb = FindObjectOfType<dreamloLeaderBoard>();
        // LoadScores only starts the request; myscores is read later, which is why PutLeaderboard
        // waits for it to become non-null.
        dlb.LoadScores();
        // The celebrity view is the default each time the panel opens.
        StartCoroutine(FetchData());
        dd.onValueChanged.RemoveAllListeners();
        dd.onValueChanged.AddListener(SetCelebrities);
    }
    public IEnumerator FetchData()
    {
        // The player's own row is filled first and does not depend on the celebrity data.
        PutInfos();
        DataContainer ic=null;
        // Tries a resource named after the language setting, for example celebritiesar when Lang
        // is ar, and passes celebrities0 instead when no resource of that name exists.
        if(Resources.Load("celebrities" + PlayerPrefs.GetString("Lang")) != null)
        {
            ic = DataContainer.Load("celebrities" + PlayerPrefs.GetString("Lang"));
        }
        else
        {
            Debug.Log("celebrities0");
            ic = DataContainer.Load("celebrities0");
        }
        all = ic.Mecs;
        // Sorted once here, so each filtered list built from it in SetCelebrities keeps the
        // highest QI first.
        all=all.OrderByDescending(p => p.QI).ToList();
        yield return null;

        // Passing 0 forces the unfiltered list and puts the dropdown back on its first entry.
        SetCelebrities(0);



    }
    public void PutInfos()
    {
        // With no stored name a row of asterisks is shown.
        myname.text = PlayerPrefs.GetString("name", "*********");
        Myavatar.sprite = Avatars[PlayerPrefs.GetInt("avatar", 0)];
        // When both stored scores are 0 or unset, the score shows ? and the percentage stays
        // blank.
        if (PlayerPrefs.GetInt("qi1", 0) == 0 && PlayerPrefs.GetInt("qi2", 0) == 0)
        {
            myqi.text ="?";
            myper.text = string.Empty;
        }
        else
        {
            // Only the better of the two stored scores is shown and converted.
            int myqis = Mathf.Max(PlayerPrefs.GetInt("qi1",0), PlayerPrefs.GetInt("qi2", 0));
            float result = 0;
            float p = 0;
            // Walks every score from 0 to 200 through the table and keeps the value where i equals
            // myqis, so a score outside 0..200 leaves p at 0. Example: myqis 100 fails i < 100,
            // passes i < 101, giving 50 and the text 50%. The values fall as the score rises: 67
            // gives 99, 137 gives 1, 138 and above give 0.
            for (int i = 0; i < 201; i++)
            {
                if (i < 68)
                {
                   result = 99;
                }
                else if (i < 71)
                {
                    result = 98;
                }
                else if (i < 73)
                {
                    result = 97;
                }
                else if (i < 74)
                {
                    result = 96;
                }
                else if (i < 75)
                {
                    result = 95;
                }
                else if (i < 76)
                {
                    result = 94;
                }
                else if (i < 77)
                {
                    result = 93;
                }
                else if (i < 78)
                {
                    result = 92;
                }
                else if (i < 79)
                {
                    result = 91;
                }
                else if (i < 80)
                {
                    result = 90;
                }
                else if (i < 81)
                {
                    result = 89;
                }
                else if (i < 82)
                {
                    result = 88;
                }
                else if (i < 83)
                {
                    result = 87;
                }
                else if (i < 84)
                {
                    result = 86;
                }
                else if (i < 85)
                {
                    result = 85;
                }
                else if (i < 86)
                {
                    result = 84;
                }
                else if (i < 87)
                {
                    result = 83;
                }
                else if (i < 88)
                {
                    result = 82;
                }
                else if (i < 89)
                {
                    result = 81;
                }
                else if (i < 90)
                {
                    result = 80;
                }
                else if (i < 91)
                {
                    result = 79;
                }
                else if (i < 92)
                {
                    result = 78;
                }
                else if (i < 93)
                {
                    result = 76;
                }
                else if (i < 94)
                {
                    result = 74;
                }
                else if (i < 95)
                {
                    result = 72;
                }
                else if (i < 96)
                {
                    result = 69;
                }
                else if (i < 97)
                {
                    result = 66;
                }
                else if (i < 98)
                {
                    result = 63;
                }
                else if (i < 99)
                {
                    result = 59;
                }
                else if (i < 100)
                {
                    result = 55;
                }
                else if (i < 101)
                {
                    result = 50;
                }
                else if (i < 102)
                {
                    result = 45;
                }
                else if (i < 103)
                {
                   result = 41;
                }
                else if (i < 104)
                {
                   result = 37;
                }
                else if (i < 105)
                {
                    result = 34;
                }
                else if (i < 106)
                {
                   result = 31;
                }
                else if (i < 107)
                {
                    result = 28;
                }
                else if (i < 108)
                {
                    result = 26;
                }
                else if (i < 109)
                {
                    result = 24;
                }
                else if (i < 110)
                {
                   result = 22;
                }
                else if (i < 111)
                {
                    result = 21;
                }
                else if (i < 112)
                {
                    result = 20;
                }
                else if (i < 113)
                {
                    result = 19;
                }
                else if (i < 114)
                {
                    result = 18;
                }
                else if (i < 115)
                {
                    result = 17;
                }
                else if (i < 116)
                {
                    result = 16;
                }
                else if (i < 117)
                {
                    result = 15;
                }
                else if (i < 118)
                {
                    result = 14;
                }
                else if (i < 119)
                {
                    result = 13;
                }
                else if (i < 120)
                {
                    result = 12;
                }
                else if (i < 121)
                {
                    result = 11;
                }
                else if (i < 122)
                {
                    result = 10;
                }
                else if (i < 123)
                {
                    result = 9;
                }
                else if (i < 124)
                {
                    result = 8;
                }
                else if (i < 125)
                {
                    result = 7;
                }
                else if (i < 126)
                {
                    result = 6;
                }
                else if (i < 127)
                {
                    result = 5;
                }
                else if (i < 128)
                {
                    result =4;
                }
                else if (i < 130)
                {
                    result = 3;
                }
                else if (i <133)
                {
                    result = 2;
                }
                else if (i < 138)
                {
                    result = 1;
                }
                else
                    result = 0;

                if (i == myqis)
                    p = result;
            }
            myper.text = p.ToString() + "%";
            myqi.text = myqis.ToString();


        }
    }
    
 
    /// <summary>
    /// Selected-tab look: the label text turns light grey and the second Image found is cleared.
    /// Index 1 skips the first Image, which is the button's own when it has one, so the button
    /// needs at least two Images.
    /// </summary>
    public void Set(GameObject btn)
    {
        btn.GetComponentInChildren<TextMeshProUGUI>().color = new Color(215f/256f, 215f / 256f, 215f / 256f);
       btn.GetComponentsInChildren<Image>()[1].color = Color.clear;
    }
    /// <summary>
    /// Unselected-tab look: the label text and that same second Image get one shared color.
    /// </summary>
    public void UnSet(GameObject btn)
    {
        btn.GetComponentInChildren<TextMeshProUGUI>().color = new Color(10f / 256f, 137f / 256f, 173f / 256f);
        btn.GetComponentsInChildren<Image>()[1].color = new Color(10f / 256f, 137f / 256f, 173f / 256f);
    }
    /// <summary>
    /// The dropdown is hidden because only the celebrity view reads its filter.
    /// </summary>
    public void SetGlobal()
    {
        Set(globalbtn);
        UnSet(celebbtn);
        Clean();
        PutLeaderboard();
        dd.gameObject.SetActive(false);
        label.text = LocalizationManager.instance.GetLocalizedValue("global_top100", label);
    }
    /// <summary>
    /// a is the dropdown's new index when the listener calls, or 0 from FetchData; the filter
    /// itself reads dd.value, which equals a on listener calls. Example: picking entry 3 keeps only
    /// Mecs whose fc is 3, still highest QI first.
    /// </summary>
    public void SetCelebrities(int a)
    {
       
            UnSet(globalbtn);
            Set(celebbtn);
            Clean();
            dd.gameObject.SetActive(true);
            label.text = LocalizationManager.instance.GetLocalizedValue("celebrite_types", label);
        // Writing 0 into a nonzero dd.value raises onValueChanged, which re-enters this method
        // with 0 and rebuilds the full list once more.
        if (a == 0|| dd.value == 0)
        {
            PutPeople(all); dd.value = 0;
        }
        else
            PutPeople(all.Where(p => p.fc == dd.value).ToList());
        
    }
    /// <summary>
    /// Adds one celebrity row per entry in list order without removing existing rows, so callers
    /// run Clean first; an empty list adds nothing but still resets the scroll.
    /// </summary>
    void PutPeople(List<Mec> list)
    {
        Ranking r;
        Debug.Log(list.Count);
        foreach (var m in list)
        {
            r = Instantiate(celebr, parent).GetComponent<Ranking>();
            // m.Image is a Resources path; when no sprite is found there, img.sprite is left null.
            r.img.sprite = Resources.Load<Sprite>(m.Image);
            // Names are reshaped with ArabicFixer for display only when Lang is ar.
            if (PlayerPrefs.GetString("Lang") == "ar")
                r.nom.text = ArabicFixer.Fix(m.Nom);
            else
                r.nom.text = m.Nom;
            r.qi.text = m.QI.ToString();
            float percentage = 0;
            int qi = m.QI;
            // Same score-to-percentage table as PutInfos, applied directly to the entry's QI: 95
            // gives 69 and 120 gives 11.
            if (qi < 68)
            {
               percentage = 99;
            }
            else if (qi < 71)
            {
                percentage = 98;
            }
            else if (qi < 73)
            {
                percentage = 97;
            }
            else if (qi < 74)
            {
                percentage = 96;
            }
            else if (qi < 75)
            {
                percentage = 95;
            }
            else if (qi < 76)
            {
                percentage = 94;
            }
            else if (qi < 77)
            {
                percentage = 93;
            }
            else if (qi < 78)
            {
                percentage = 92;
            }
            else if (qi < 79)
            {
                percentage = 91;
            }
            else if (qi < 80)
            {
                percentage = 90;
            }
            else if (qi < 81)
            {
                percentage = 89;
            }
            else if (qi < 82)
            {
                percentage = 88;
            }
            else if (qi < 83)
            {
                percentage = 87;
            }
            else if (qi < 84)
            {
                percentage = 86;
            }
            else if (qi < 85)
            {
                percentage = 85;
            }
            else if (qi < 86)
            {
                percentage = 84;
            }
            else if (qi < 87)
            {
                percentage = 83;
            }
            else if (qi < 88)
            {
                percentage = 82;
            }
            else if (qi < 89)
            {
                percentage = 81;
            }
            else if (qi < 90)
            {
                percentage = 80;
            }
            else if (qi < 91)
            {
                percentage = 79;
            }
            else if (qi < 92)
            {
                percentage = 78;
            }
            else if (qi < 93)
            {
                percentage = 76;
            }
            else if (qi < 94)
            {
                percentage = 74;
            }
            else if (qi < 95)
            {
                percentage = 72;
            }
            else if (qi < 96)
            {
                percentage = 69;
            }
            else if (qi < 97)
            {
                percentage = 66;
            }
            else if (qi < 98)
            {
                percentage = 63;
            }
            else if (qi < 99)
            {
                percentage = 59;
            }
            else if (qi < 100)
            {
                percentage = 55;
            }
            else if (qi < 101)
            {
                percentage = 50;
            }
            else if (qi < 102)
            {
                percentage = 45;
            }
            else if (qi < 103)
            {
                percentage = 41;
            }
            else if (qi < 104)
            {
                percentage = 37;
            }
            else if (qi < 105)
            {
                percentage = 34;
            }
            else if (qi < 106)
            {
                percentage = 31;
            }
            else if (qi < 107)
            {
                percentage = 28;
            }
            else if (qi < 108)
            {
                percentage = 26;
            }
            else if (qi < 109)
            {
                percentage = 24;
            }
            else if (qi < 110)
            {
                percentage = 22;
            }
            else if (qi < 111)
            {
                percentage = 21;
            }
            else if (qi < 112)
            {
                percentage = 20;
            }
            else if (qi < 113)
            {
                percentage = 19;
            }
            else if (qi < 114)
            {
                percentage = 18;
            }
            else if (qi < 115)
            {
                percentage = 17;
            }
            else if (qi < 116)
            {
                percentage = 16;
            }
            else if (qi < 117)
            {
                percentage = 15;
            }
            else if (qi < 118)
            {
                percentage = 14;
            }
            else if (qi < 119)
            {
                percentage = 13;
            }
            else if (qi < 120)
            {
                percentage = 12;
            }
            else if (qi < 121)
            {
                percentage = 11;
            }
            else if (qi < 122)
            {
                percentage = 10;
            }
            else if (qi < 123)
            {
                percentage = 9;
            }
            else if (qi < 124)
            {
                percentage = 8;
            }
            else if (qi < 125)
            {
                percentage = 7;
            }
            else if (qi < 126)
            {
                percentage = 6;
            }
            else if (qi < 127)
            {
                percentage = 5;
            }
            else if (qi < 128)
            {
                percentage = 4;
            }
            else if (qi < 130)
            {
                percentage = 3;
            }
            else if (qi < 133)
            {
                percentage = 2;
            }
            else if (qi < 138)
            {
                percentage = 1;
            }
            else
                percentage = 0;
            r.per.text = percentage.ToString() + "%";
        }
        // Moves the scroll content back to the top through the ScrollEnable three levels above
        // parent.
        parent.parent.parent.GetComponent<ScrollEnable>().Size();
    }
    /// <summary>
    /// Polls once per frame until myscores is assigned, then builds the leaderboard rows.
    /// </summary>
    IEnumerator WaitAndPut()
    {
        while (myscores == null)
            yield return null;
        PutLeaderboard();

        yield return null;
    }
/// <summary>
/// Ranks follow the order of myscores, numbered from 1; the list is not re-sorted here.
/// </summary>
private void PutLeaderboard()
    {
        Ranking r;
        int classement = 1;
        
        // While scores are missing it hands off to WaitAndPut, which calls back here once they
        // exist.
        if (myscores == null)
            StartCoroutine(WaitAndPut());
        else
        {
            foreach (var m in myscores)
            {
                r = Instantiate(otherr, parent).GetComponent<Ranking>();
                r.classement.text = classement.ToString();
                // The entry's seconds field serves as the avatar index.
                r.img.sprite = Avatars[m.seconds];
                // Drops the last five characters of each stored name; a name shorter than five
                // characters makes Substring throw.
                r.nom.text = m.playerName.Substring(0, m.playerName.Length - 5);
                r.qi.text = m.score.ToString();
                // Leaderboard rows always show a fixed 0% instead of a table value.
                r.per.text = "0%";
                classement++;
            }
        }
        // Also runs on the deferring path, so the scroll resets now and again when the rows
        // arrive.
        parent.parent.parent.GetComponent<ScrollEnable>().Size();
    }
    void Clean()
    {
        // Searches only this panel's active hierarchy, so rows under parent are found only while
        // parent sits beneath this panel.
        Ranking[] rs = transform.GetComponentsInChildren<Ranking>();
        foreach (var r in rs)
        {
            // Destroy takes effect at the end of the frame, so rows built right after it briefly
            // sit beside the old ones.
            Destroy(r.gameObject);
        }
    }
}
