/*
 * Builds the results panel for a finished quiz: a bell curve of bars with the player's score
 * marked in red, a localized verdict and picture by score band, and the button actions. Display is
 * the entry point. It saves the answers of QuizzManager21 through GameSaveLoad, keeps the first
 * score of each of two tests in PlayerPrefs, and sends that score to dreamloLeaderBoard. What
 * goodanswers does depends on the premium pref: premium players go back to question 0 with the
 * quiz's correction flag set, and others get a warning panel. JustGoPremium later rewires
 * goodanswers onto the premium behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EndPanel : MonoBehaviour
{
    public RectTransform GaussianParent;
    public Transform Bar;
    public TextMeshProUGUI endText;
    public TextMeshProUGUI scoreText;
    public Button end, goodanswers;
    public GameObject warningpanel, line, grad;
    public List<Sprite> QImen;
    public Image qiman;
    public ShareScript ss;
    public void Display(int score, bool testqi, bool t1, int ga)
    {
        ss.PutListener(score);
        // Bar heights are scaled to the parent's current height, so the curve fills at most 90% of
        // it.
        float max2= GaussianParent.rect.height;
        // This draws 360 bars, one per third of a point: i runs 120–479, so y = i/3 covers scores
        // 40 to about 159.7.
        for (float i = 120f; i < 480f; i+=1)
        {
            float y = i / 3f;
            RectTransform rt = Instantiate(Bar, GaussianParent).GetComponent<RectTransform>();
            // The curve peaks at y = 100 (0.7518797 × 133 ≈ 100) with exponent −(y−100)²/393; for
            // y = 115 that gives exp(−0.572) ≈ 0.56 of the peak.
            rt.sizeDelta = new Vector2(0, 0.9f * max2 * Mathf.Exp(-45f * (y / 133f - 0.7518797f) * (y / 133f - 0.7518797f)));
            // Matches bars i = 3·score−1, 3·score and 3·score+1 (299–301 for a score of 100); a
            // score below 40 or above 160 marks no bar.
            if (i < 3 * score + 2 && i > 3 * score - 2)
            {
                rt.GetComponent<Image>().color = Color.red;


                rt.sizeDelta = new Vector2(0, 0.9f*max2);

                RectTransform rt2 = Instantiate(Bar, rt).GetComponent<RectTransform>();
                // A child bar is laid over each marked bar as a translucent red overlay.
                rt2.sizeDelta = new Vector2(0, 0.9f * max2 - rt2.rect.height + 10);
                rt2.GetComponent<Image>().color = new Vector4(1f, 0, 0, 0.2f);
            }
        }
        // Only the first result of each test is kept: slot 1 and pref qi1 when t1, otherwise slot
        // 2 and qi2, and only while that pref still reads 0.
        if (t1 && PlayerPrefs.GetInt("qi1", 0) == 0)
        {
            FindObjectOfType<GameSaveLoad>().Save(1, FindObjectOfType<QuizzManager21>().answersmain);
            PlayerPrefs.SetInt("qi1", score);
            // The leaderboard name is the saved name plus a random number from 10000 to 98999,
            // because the int overload of Range excludes its upper bound.
            FindObjectOfType<dreamloLeaderBoard>().AddScore(PlayerPrefs.GetString("name", string.Empty) + UnityEngine.Random.Range(10000, 99000).ToString(), score, PlayerPrefs.GetInt("avatar", 0));
        }
        else if (!t1 && PlayerPrefs.GetInt("qi2",0)==0) {
            FindObjectOfType<GameSaveLoad>().Save(2, FindObjectOfType<QuizzManager21>().answersmain);
            PlayerPrefs.SetInt("qi2", score);
            FindObjectOfType<dreamloLeaderBoard>().AddScore(PlayerPrefs.GetString("name", string.Empty) + UnityEngine.Random.Range(10000, 99000).ToString(), score, PlayerPrefs.GetInt("avatar", 0));
        }
        FindObjectOfType<MainMenu>().CheckButtons();
        scoreText.text = LocalizationManager.instance.GetLocalizedValue("resultat_annonceres", scoreText)+" "+ score;
        // Nine score bands pick the text key, and the picture is QImen[0] below 90, QImen[1] for
        // 90–120 and QImen[2] from 121. For example, a score of 115 gives resultat_texte_111_120
        // with QImen[1].
        if (score < 40) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_2", endText); qiman.sprite = QImen[0]; }
        else if (score < 60) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_0_59", endText); qiman.sprite = QImen[0]; }
        else if (score < 70) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_60_69", endText); qiman.sprite = QImen[0]; }
        else if (score < 80) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_70_79", endText); qiman.sprite = QImen[0]; }
        else if (score < 90) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_80_89", endText); qiman.sprite = QImen[0]; }
        else if (score < 111) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_90_110", endText); qiman.sprite = QImen[1]; }
        else if (score < 121) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_111_120", endText); qiman.sprite = QImen[1]; }
        else if (score < 131) { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_121_130", endText); qiman.sprite = QImen[2]; }
        else { endText.text = LocalizationManager.instance.GetLocalizedValue("resultat_texte_130_225", endText); qiman.sprite = QImen[2]; }
        // The end button removes the panel's parent, not just this object.
        end.onClick.AddListener(() => {
            Destroy(transform.parent.gameObject);
        });
        if(FindObjectOfType<QuizzManager21>() != null)
        {
            FindObjectOfType<QuizzManager21>().correction = true;
        }
        // Premium listeners run in the order they are added: close this panel, reset current to 0,
        // then show question 0.
        if (PlayerPrefs.GetInt("premium", 0) == 1)
        {
            goodanswers.onClick.AddListener(() =>
            {
                Destroy(gameObject);
            });
            goodanswers.onClick.AddListener(() => {
                FindObjectOfType<QuizzManager21>().current = 0;

            });
            goodanswers.onClick.AddListener(()=>{ FindObjectOfType<QuizzManager21>().SetQuestion2(0); });
        }
        else
        {
            // Non-premium players get a warning on the first Canvas found. Buttons are indexed in
            // GetComponentsInChildren order: 0 and 2 just close the warning, while 1 also
            // activates MainMenu.sp and removes the whole results container.
            goodanswers.onClick.AddListener(() =>
            {
                GameObject warning = Instantiate(warningpanel, FindObjectOfType<Canvas>().transform);
                warning.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("premium", warning.GetComponentInChildren<TextMeshProUGUI>());
                warning.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(warning); });
                warning.GetComponentsInChildren<Button>()[1].onClick.AddListener(()=>
                {
                    FindObjectOfType<MainMenu>().sp.SetActive(true);
                    Destroy(transform.parent.gameObject); });
                warning.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(warning); });
                warning.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(warning); });
            });
        }
    }

    /// <summary>
    /// Clears every goodanswers listener, so the button closes this panel instead of showing the
    /// premium warning.
    /// </summary>
    public void JustGoPremium()
    {
        goodanswers.onClick.RemoveAllListeners();
        goodanswers.onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });
        // When QuizzManager is active and enabled, only the close listener is kept; otherwise
        // QuizzManager21 is reset and shows question 0.
        if (FindObjectOfType<QuizzManager>().isActiveAndEnabled)
        {
        }
        else
        {
            goodanswers.onClick.AddListener(() => {
                FindObjectOfType<QuizzManager21>().current = 0;
            });
            goodanswers.onClick.AddListener(() => { FindObjectOfType<QuizzManager21>().SetQuestion2(0); });
        }
        // boutonquizz is enabled in both cases.
        FindObjectOfType<QuizzManager>().boutonquizz.enabled = true;

    }
}
