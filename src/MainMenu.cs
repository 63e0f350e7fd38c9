/*
 * Runs the main menu. Three tab buttons switch between the test, ranking and store views by
 * toggling panels and swapping sprites. The start and result buttons open popups that instantiate
 * the quiz object. Start sets up the tab listeners, initializes the mobile ads SDK and preloads
 * one interstitial, whose close event sets adended. Players with premium 0 see that interstitial
 * before test 1 or training, and the coroutines poll adended each frame before they spawn the
 * quiz. The PlayerPrefs keys "premium", "qi1" and "qi2" decide which buttons CheckButtons draws as
 * enabled and which flows lead to the store instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using TMPro;


public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// qp is instantiated under this object's parent for every quiz run; rp and sp are the ranking
    /// and store panels toggled by Gototest, Gotostore and Gotorank.
    /// </summary>
    public GameObject qp;
    public GameObject rp;
    public GameObject sp;
    /// <summary>
    /// The sprites of these tab buttons are swapped by the three Goto methods; only b1 and b2 get
    /// listeners in Start.
    /// </summary>
    public Button b1;
    public Button b2;
    public Button b3;
    /// <summary>
    /// These result buttons are recolored by CheckButtons according to premium and the qi1 and qi2
    /// keys.
    /// </summary>
    public Button rt1;
    public Button rt2;
    /// <summary>
    /// Must hold at least three buttons, because CheckButtons indexes 0 to 2 directly.
    /// </summary>
    public List<Button> StartTests;
    /// <summary>
    /// In each pair, the sprite without a suffix marks the selected tab and the one ending in 2
    /// marks an unselected tab. For example, Gototest gives b1 main and the others rank2 and shop2.
    /// </summary>
    public Sprite shop;
    public Sprite shop2;
    public Sprite rank;
    public Sprite rank2;
    public Sprite main;
    public Sprite main2;
    /// <summary>
    /// Popup templates whose child buttons are addressed by position: the warningpanel1 code uses
    /// buttons 0 and 1, and the warningpanel2 code uses buttons 0, 1 and 2, with 1 as the confirm
    /// button.
    /// </summary>
    public GameObject warningpanel1;
    public GameObject warningpanel2;

    
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitial;

    /// <summary>
    /// True while no interstitial is showing. GoTest1 and GoTraining set it to false just before
    /// Show, and HandleOnAdClosed sets it back, which ends their wait loops.
    /// </summary>
    private bool adended = true;


    // Start is called before the first frame update
    void Start()
    {
        // Keeps the device screen from dimming while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        b1.onClick.AddListener(() =>{ Gototest(); });
        b2.onClick.AddListener(() =>{ Gotorank(); });

        string appId = "ca-app-pub-0000000000000000~0000000000";
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // The SDK is initialized before the interstitial is created and its first request is
        // loaded.
        MobileAds.Initialize(appId);
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        interstitial.OnAdClosed += HandleOnAdClosed;
        // Draws the buttons from the stored PlayerPrefs as soon as the menu starts.
        CheckButtons();
    }


    /// <summary>
    /// Raised by the interstitial when the player closes it; it releases the per-frame waits in
    /// GoTest1 and GoTraining.
    /// </summary>
    public void HandleOnAdClosed(object sender, EventArgs args) {
        adended =true;
    }

    /// <summary>
    /// Enabled buttons get the fill color (248, 113, 61)/256 with white text, and locked ones get
    /// grey 0.8 with black text. StartTests 0 and 2 are always enabled. Afterwards the method
    /// refreshes the player info displays so they match the saved values.
    /// </summary>
    public void CheckButtons()
    {
        //BUTTON 1
            StartTests[0].GetComponent<Image>().color = new Color(248f/256f, 113f / 256f, 61f / 256f, 1f);
            StartTests[0].GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
            // Any nonzero premium value unlocks StartTests[1] here.
            if(PlayerPrefs.GetInt("premium", 0) == 0)
            {
            StartTests[1].GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            StartTests[1].GetComponentInChildren<TextMeshProUGUI>().color = new Color(0,0,0);

        }
        else
        {
            StartTests[1].GetComponent<Image>().color = new Color(248f / 256f, 113f / 256f, 61f / 256f, 1f);
            StartTests[1].GetComponentInChildren<TextMeshProUGUI>().color = Color.white;

        }
        StartTests[2].GetComponent<Image>().color = new Color(248f / 256f, 113f / 256f, 61f / 256f, 1f);
        StartTests[2].GetComponentInChildren<TextMeshProUGUI>().color = Color.white;


        // Result 1 is enabled only when both premium and qi1 are nonzero; for example, premium 1
        // with qi1 0 stays grey.
        if (PlayerPrefs.GetInt("premium", 0) == 0  || PlayerPrefs.GetInt("qi1", 0) == 0 )
        {
            rt1.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            rt1.GetComponentInChildren<TextMeshProUGUI>().color = new Color(0,0,0);

        }
        else
        {
            rt1.GetComponent<Image>().color = new Color(248f / 256f, 113f / 256f, 61f / 256f, 1f);
            rt1.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;

        }


        if (PlayerPrefs.GetInt("premium", 0) == 0 || PlayerPrefs.GetInt("qi2", 0) == 0)
        {
            rt2.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 1f);
            rt2.GetComponentInChildren<TextMeshProUGUI>().color = new Color(0, 0, 0);

        }
        else
        {
            rt2.GetComponent<Image>().color = new Color(248f / 256f, 113f / 256f, 61f / 256f, 1f);
            rt2.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;

        }
        // Every TopInfo is refreshed, but only the first MiniTopinfo found.
        if (FindObjectOfType<TopInfo>() != null)
        {
            foreach(TopInfo t in FindObjectsOfType<TopInfo>())
            {
                t.PutInfos();

            }
            
        }
        if (FindObjectOfType<MiniTopinfo>() != null)
        {
            FindObjectOfType<MiniTopinfo>().PutInfos();
        }

    }


    /// <summary>
    /// Both listeners on button 1 run in the order added. The coroutine is started on this
    /// MainMenu, so destroying the popup right after does not stop it; buttons 0 and 2 only close
    /// the popup.
    /// </summary>
    public void StartTest1()
    {
        GameObject GS = Instantiate(warningpanel2, transform);
        GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("accueil_test1fen_nt1", GS.GetComponentInChildren<TextMeshProUGUI>());
        GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { StartCoroutine(GoTest1()); });
        GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
        GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });
        GS.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(GS); });
    }


    public void StartTest2()
    {
        // A premium value of exactly 1 gets the test 2 confirmation with no ad. Any other value
        // gets the premium text, and confirming it opens the store instead.
        if (PlayerPrefs.GetInt("premium", 0) == 1)
        {
            GameObject GS = Instantiate(warningpanel2, transform);
            GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("accueil_test1fen_nt1", GS.GetComponentInChildren<TextMeshProUGUI>());
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { GoTest2(); });
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(GS); });
        }
        else
        {

            GameObject GS = Instantiate(warningpanel2, transform);
            GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("premium", GS.GetComponentInChildren<TextMeshProUGUI>());
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Gotostore(); });
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(GS); });
        }
        
    }


    /// <summary>
    /// Same popup flow as StartTest1, but with the training text key and GoTraining.
    /// </summary>
    public void StartTraining()
    {
        GameObject GS = Instantiate(warningpanel2, transform);
        GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("accueil_test1fen_p_t1", GS.GetComponentInChildren<TextMeshProUGUI>());
        GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { StartCoroutine(GoTraining()); });
        GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
        GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });
        GS.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(GS); });
    }


    public IEnumerator GoTest1()
    {
        
        // GetInt has no default here, so a missing key reads as 0 and the ad path runs. If the
        // interstitial is not loaded, adended stays true and the loop ends at once.
        if (PlayerPrefs.GetInt("premium") == 0)
        {
            if (interstitial.IsLoaded())
            {
                adended = false;
                interstitial.Show();
            }
            while(!adended)
            {
                yield return null;
            }

        }

        GameObject go = Instantiate(qp, transform.parent);
        // QuizzManager21 is enabled and QuizzManager disabled before StartTest1, so only the test
        // manager drives the new quiz.
        go.GetComponent<QuizzManager21>().enabled = true;
        go.GetComponent<QuizzManager>().enabled = false;
        go.GetComponent<QuizzManager21>().StartTest1();
        yield return null;
    }


    /// <summary>
    /// Test 2 starts without the ad gate and uses the same manager swap, then calls StartTest2.
    /// </summary>
    public void GoTest2()
    {
        GameObject go = Instantiate(qp, transform.parent);
        go.GetComponent<QuizzManager21>().enabled = true;
        go.GetComponent<QuizzManager>().enabled = false;
        go.GetComponent<QuizzManager21>().StartTest2();
    }


    public IEnumerator GoTraining()
    {
        
        if (PlayerPrefs.GetInt("premium") == 0)
        {
            if (interstitial.IsLoaded())
            {
                adended = false;
                interstitial.Show();
            }
            while (!adended)
            {
                yield return null;
            }

        }

        // Training keeps the QuizzManager state and calls StartNormal, without touching
        // QuizzManager21.
        GameObject go = Instantiate(qp, transform.parent);
        go.GetComponent<QuizzManager>().StartNormal();
        yield return null;
    }

    /// <summary>
    /// Waits one frame, then deactivates the first StartMenu found, if any.
    /// </summary>
    IEnumerator HideStartMenu()
    {
        yield return null;
        if (FindObjectOfType<StartMenu>() != null)
        {
            FindObjectOfType<StartMenu>().gameObject.SetActive(false);
        }
        yield return null;
    }

    public void StartReponse1()
    {
        // Opens the test 1 quiz in correction mode, with the answers read from GameSaveLoad slot
        // 1. The saved answers are assigned before StartTest1 runs. Without premium 1 and a
        // nonzero qi1, the popup offers the store instead.
        if (PlayerPrefs.GetInt("premium", 0) == 1 && PlayerPrefs.GetInt("qi1", 0) != 0)
        {
            GameObject go = Instantiate(qp, transform.parent);
            go.GetComponent<QuizzManager21>().enabled = true;
            go.GetComponent<QuizzManager>().enabled = false;
            go.GetComponent<QuizzManager21>().correction = true;
            // Needs a GameSaveLoad in the scene.
            go.GetComponent<QuizzManager21>().answersmain = FindObjectOfType<GameSaveLoad>().Load(1);
            go.GetComponent<QuizzManager21>().StartTest1();
            if (PlayerPrefs.GetInt("premium", 0) == 0)
            {
                PlayerPrefs.SetFloat("lasttimeplayed", DateTime.Now.Day);
             
            }
        }
        else
        {
            // Button 1 opens the store and closes the popup; button 0 only closes it.
            GameObject GS = Instantiate(warningpanel1, transform);
            GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("tentative_resultat1", GS.GetComponentInChildren<TextMeshProUGUI>());
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Gotostore(); });
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });
        }


    }

    public void StartReponse2()
    {
        // Same as StartReponse1 but gated on qi2, loading slot 2 and calling StartTest2.
        if (PlayerPrefs.GetInt("premium", 0) == 1 && PlayerPrefs.GetInt("qi2", 0) != 0)
        {
            GameObject go = Instantiate(qp, transform.parent);
            go.GetComponent<QuizzManager21>().enabled = true;
            go.GetComponent<QuizzManager>().enabled = false;
            go.GetComponent<QuizzManager21>().correction = true;
            go.GetComponent<QuizzManager21>().answersmain = FindObjectOfType<GameSaveLoad>().Load(2);
            go.GetComponent<QuizzManager21>().StartTest2();
        }
        else
        {
            GameObject GS = Instantiate(warningpanel1, transform);
            GS.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("tentative_resultat2", GS.GetComponentInChildren<TextMeshProUGUI>());
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Gotostore(); });
            GS.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(GS); });
            GS.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(GS); });

        }


    }

    /// <summary>
    /// Hides the ranking and store panels so the test view shows, and marks b1 as the selected tab.
    /// </summary>
    public void Gototest()
    {
        rp.SetActive(false);
        sp.SetActive(false);

        b1.image.sprite = main;
        b2.image.sprite = rank2;
        b3.image.sprite = shop2;
    }
    public void Gotostore()
    {
        // After any of the three Goto methods, at most one of rp and sp is active.
        sp.SetActive(true);
        rp.SetActive(false);
         
        b1.image.sprite = main2;
        b2.image.sprite = rank2;
        b3.image.sprite = shop;

    }
    public void Gotorank()
    {
        rp.SetActive(true);
        sp.SetActive(false);

        b1.image.sprite = main2;
        b2.image.sprite = rank;
        b3.image.sprite = shop2;
    }
}
