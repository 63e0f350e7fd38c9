/*
 * Lets the player pick a language from a row of buttons, storing it as the Lang preference and
 * refreshing localized text once the localization data is ready. Start wires the buttons.
 * ChecksButtons then highlights the current language and copies that button's second image sprite
 * onto the main button. TranslateAll re-applies every LocalizedText key and reloads a ranking
 * panel if one is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LaguageManager : MonoBehaviour
{
    public List<string> langs;
    public List<Button> buts;
    public Button main;
    void Start()
    {
        int i = 0;
        foreach (Button but in buts)
        {


            // iN is copied on each pass because i lives outside the loop, so each lambda keeps its
            // own index; only buttons 0–5 get a listener.
            int iN = i;
            but.onClick.RemoveAllListeners();
            if (i <= 5)
            {
                but.onClick.AddListener(() =>
                {
                    putButton(iN); });
            }
            i++;
        }
        ChecksButtons();
    }
    void ChecksButtons()
    {
        int i = 0;
        foreach (Button but in buts)
        {
            // langs is indexed in step with buts, so it needs at least as many entries; with
            // nothing saved, en counts as selected and that button is darkened.
            if (langs[i] == PlayerPrefs.GetString("Lang", "en")) { but.GetComponent<Image>().color = new Color(0, 0, 0, 0.2f); main.transform.GetChild(0).GetComponent<Image>().sprite = but.GetComponentsInChildren<Image>()[1].sprite; }
        else             { but.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f); }
            i++;
        }
        StartCoroutine(TranslateAll());
    }
    IEnumerator TranslateAll()
    {
        StartCoroutine(LocalizationManager.instance.GoWhenReady());
        // Polls readiness once per frame, so texts are rekeyed only after the new language's data
        // has loaded.
        while (!LocalizationManager.instance.GetIsReady())
        {
            yield return null;
        }
        foreach (LocalizedText t in FindObjectsOfType<LocalizedText>())
        {
            t.ChangeKey(t.key);
        }
        if (FindObjectOfType<RankingPanel>() != null)
        {
            RankingPanel r = FindObjectOfType<RankingPanel>();
            r.dlb = FindObjectOfType<dreamloLeaderBoard>();
            r.dlb.LoadScores();
            StartCoroutine(r.FetchData());
            r.dd.onValueChanged.RemoveAllListeners();
            r.dd.onValueChanged.AddListener(r.SetCelebrities);
        }
    }
    /// <summary>
    /// Saves the chosen language, then reruns the highlighting and translation.
    /// </summary>
    void putButton(int i)
    {
        PlayerPrefs.SetString("Lang", langs[i]);
        ChecksButtons();
    }
}
