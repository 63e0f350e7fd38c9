/*
 * Runs a quiz round in which each question is drawn at random from a pool of values spanning
 * several question-type enums. StartNormal builds the pool with GenerateQuestions2, then
 * SetQuestion2 turns one random entry into the matching SmartQuestion subclass, passes it to
 * SmartQuestionDealer for display and wires the answer buttons. An answer click only records
 * currentanswer and highlights that choice. The suivant button then calls ShowAnswer, which
 * reveals the wrong and right frames and shows the next button. A button's position in the buttons
 * list is the answer index that goodanswer refers to.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class QuizzManager : MonoBehaviour
{
    /// <summary>
    /// Index of the button the player last picked, or -1 while nothing is picked; ShowAnswer marks
    /// a chosen frame only when this is 0 or more.
    /// </summary>
    private int currentanswer = -1;
    /// <summary>
    /// Holds values from several enum types; SetQuestion2 picks the SmartQuestion subclass by
    /// testing each value's runtime type.
    /// </summary>
    private List<Enum> smartquestions;
    private SmartQuestion currentsmartQuestion;
    public SmartQuestionDealer smqd;
    private int nbquestions;

    private float starttime;
    /// <summary>
    /// Frame sprites for each button's parent Image: normal when idle and selec for the current
    /// pick. Once ShowAnswer runs, juste is used for both the picked and the correct frame, with a
    /// red or green tint telling them apart.
    /// </summary>
    public Sprite cadrenormal;
    public Sprite cadreselec;
    public Sprite cadrejuste;
    public Sprite cadrefalse;

    //warning panel
    [SerializeField]
    private List<Button> buttons;
    public Button boutonquizz;

    //sidelabels
    public TextMeshProUGUI timetxt;
    public TextMeshProUGUI qsttxt;
    public TextMeshProUGUI qsttxt2;
    public Image clockimage;

    public GameObject EP;

    //prog
    public int current;

    //question panel
    public Button rarrow;
    public Button larrow;
    public Button lstqst;
    public Button quit;


    public Button Reponse;
    public Button next;
    public Button suivant;

    /// <summary>
    /// When true, SetQuestion2 tints the correct answer green up front and attaches no click
    /// handlers, so the answer buttons do nothing.
    /// </summary>
    public bool correction;

    public List<Sprite> qpSprite;

    public GameObject warningpanel;

    public GameObject questionpanel;
    public GameObject questioninfo;

    /// <summary>
    /// RemoveAllListeners clears only listeners added from script, so enabling this object again
    /// does not stack duplicate handlers on suivant and quit.
    /// </summary>
    private void OnEnable()
    {
        rarrow.gameObject.SetActive(false);
        larrow.gameObject.SetActive(false);
        lstqst.gameObject.SetActive(false);
        qsttxt.gameObject.SetActive(false);
        Reponse.gameObject.SetActive(false);
        clockimage.transform.parent.gameObject.SetActive(false);

        suivant.onClick.RemoveAllListeners();
        suivant.onClick.AddListener(() => {


            ShowAnswer();


        });

        quit.onClick.RemoveAllListeners();
        quit.onClick.AddListener(() => { OnClick(); });


    }


    public void StartNormal()
    {
        // The pool must exist before SetQuestion2 indexes into it.
        GenerateQuestions2();
        SetQuestion2();
    }

    public void SetQuestion2()
    {
        // Clear the previous pick and return every frame to the idle sprite and white tint before
        // the new question appears.
        currentanswer = -1;
        foreach (Button button in buttons)
        {
            button.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            button.transform.parent.GetComponent<Image>().color = Color.white;
        }


        // Integer Random.Range excludes the upper bound. With the 99-entry pool it returns 0 to 98
        // with equal odds, so SQDavidType, which has 54 entries, comes up about 55% of the time.
        // Picked entries stay in the pool, so a question type can repeat.
        int random = UnityEngine.Random.Range(0, smartquestions.Count);

        // A value that matches no branch leaves currentsmartQuestion set to the previous question.
        // The second constructor argument is a random int from 0 to 7.
        if(smartquestions[random] is SQDavidType)
            currentsmartQuestion = new SmartQuestionDavid((SQDavidType)smartquestions[random], UnityEngine.Random.Range(0, 8));
        else if (smartquestions[random] is SQTranslationType)
            currentsmartQuestion = new SmartQuestionTranslation((SQTranslationType)smartquestions[random], UnityEngine.Random.Range(0, 8));
        else if (smartquestions[random] is SQTextType)
            currentsmartQuestion = new SmartQuestionText((SQTextType)smartquestions[random], UnityEngine.Random.Range(0, 8));
        else if (smartquestions[random] is SQMemoryType)
            currentsmartQuestion = new SmartQuestionMemory((SQMemoryType)smartquestions[random], UnityEngine.Random.Range(0, 8));
        else if (smartquestions[random] is SQBalanceType)
            currentsmartQuestion = new SmartQuestionBalance((SQBalanceType)smartquestions[random], UnityEngine.Random.Range(0, 8));




        // Read from the new question before display. It indexes buttons directly, so the list
        // order must match the question's choice order.
        int randomanswer = currentsmartQuestion.goodanswer;

        smqd.PutQuestion(currentsmartQuestion);

        // i runs alongside the foreach, so buttons[i] is the same button as button.
        int i = 0;

        foreach (Button button in buttons)
        {
            if(correction)
            {
                if(i == randomanswer)
                {
                    buttons[i].transform.parent.GetComponent<Image>().sprite = cadrenormal;
                    buttons[i].transform.parent.GetComponent<Image>().color = new Color32(166, 213, 121, 255);


                }
            }

            // Drop the previous question's handlers so one click cannot answer several questions
            // at once.
            button.onClick.RemoveAllListeners();



            if (!correction)
            {
                // Copy i so that each lambda captures its own value. Capturing i itself would make
                // every handler see its value after the loop, which equals buttons.Count.
                int k = i;

                // Both handlers only record and highlight the pick, so the player does not learn
                // whether it was right until ShowAnswer.
                if (i == randomanswer)
                {
                    buttons[i].onClick.AddListener(() => { GoodAnswer(k); });
                }
                else
                {
                    buttons[i].onClick.AddListener(() => { FalseAnswer(k); });
                }
            }

            i++;
        }

    }


    public void TransitionToNextQuestion()
    {
        // Only reveals the next button; this class attaches no listener to it.
        next.gameObject.SetActive(true);


    }


    /// <summary>
    /// Records the pick and moves the selected frame to k, drawing exactly as FalseAnswer does.
    /// </summary>
    private void GoodAnswer(int k)
    {
        Debug.Log("good answer");

        currentanswer = k;

        foreach (Button button in buttons)
        {
            button.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            button.transform.parent.GetComponent<Image>().color = Color.white;

            // Translation questions carry a second frame per answer. GetComponentsInChildren
            // returns the parent's own Image first, so index 1 is the first Image beneath it,
            // which gets the same reset and highlight.
            if(currentsmartQuestion is SmartQuestionTranslation)
            {
                button.transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadrenormal;
                button.transform.parent.GetComponentsInChildren<Image>()[1].color = Color.white;
            }                                
        }

        buttons[k].transform.parent.GetComponent<Image>().sprite = cadreselec;

        if (currentsmartQuestion is SmartQuestionTranslation)
        {
            buttons[k].transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadreselec;             
        }

    }

    /// <summary>
    /// Tints the picked frame red, then the correct frame green. The order matters: for a correct
    /// pick, e.g. currentanswer = goodanswer = 2, the green write overwrites the red, so a right
    /// answer ends up green.
    /// </summary>
    private void ShowAnswer()
    {
        // The suivant listener can still fire while this component is disabled; this check stops a
        // disabled quiz from changing frames.
        if (this.enabled == true)
        {
            // Only sprites are reset here; tints left from earlier calls stay until overwritten
            // below.
            foreach (Button button in buttons)
            {
                button.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            }

            if (currentanswer >= 0)
            {
                buttons[currentanswer].transform.parent.GetComponent<Image>().sprite = cadrejuste;
                buttons[currentanswer].transform.parent.GetComponent<Image>().color = new Color32(213, 66, 66, 255);
            }


            buttons[currentsmartQuestion.goodanswer].transform.parent.GetComponent<Image>().sprite = cadrejuste;
            buttons[currentsmartQuestion.goodanswer].transform.parent.GetComponent<Image>().color = new Color32(166, 213, 121, 255);


            // Repeats the reveal on the second frame of translation questions, with the same
            // red-then-green order.
            if (currentsmartQuestion is SmartQuestionTranslation)
            {
                if (currentanswer >= 0)
                {
                    buttons[currentanswer].transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadrejuste;
                    buttons[currentanswer].transform.parent.GetComponentsInChildren<Image>()[1].color = new Color32(213, 66, 66, 255);
                }

                buttons[currentsmartQuestion.goodanswer].transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadrejuste;
                buttons[currentsmartQuestion.goodanswer].transform.parent.GetComponentsInChildren<Image>()[1].color = new Color32(166, 213, 121, 255);
            }


            TransitionToNextQuestion();
        }
    }

    private void FalseAnswer(int k)
    {
        currentanswer = k;

        Debug.Log("false answer");

        foreach (Button button in buttons)
        {
            button.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            button.transform.parent.GetComponent<Image>().color = Color.white;

            if (currentsmartQuestion is SmartQuestionTranslation)
            {
                button.transform.parent.GetComponentsInChildren<Image>()[1].color = Color.white;
                button.transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadrenormal;
            }
                
        }

        buttons[k].transform.parent.GetComponent<Image>().sprite = cadreselec;

        if (currentsmartQuestion is SmartQuestionTranslation)
        {
            buttons[k].transform.parent.GetComponentsInChildren<Image>()[1].sprite = cadreselec;          
        }

    }

    public void OnClick()
    {
        // Opens a confirmation panel under this object with localized text. The prefab needs at
        // least three Buttons: index 1 deactivates this quiz object and closes the panel, while
        // indices 0 and 2 only close it.
        GameObject warning = Instantiate(warningpanel, transform);

        warning.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("endqi", warning.GetComponentInChildren<TextMeshProUGUI>());
        warning.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { gameObject.SetActive(false); });
        warning.GetComponentsInChildren<Button>()[1].onClick.AddListener(() => { Destroy(warning); });
        warning.GetComponentsInChildren<Button>()[0].onClick.AddListener(() => { Destroy(warning); });
        warning.GetComponentsInChildren<Button>()[2].onClick.AddListener(() => { Destroy(warning); });

    }


    private void GenerateQuestions2()
    {
        // A new list on each call stops repeated StartNormal calls from duplicating entries. The
        // pool totals 99: 54 SQDavidType, 10 SQTranslationType, 4 SQBalanceType and 31 SQTextType.
        // Adding an entry raises that type's odds of being drawn.
        smartquestions = new List<Enum>();

        smartquestions.Add(SQDavidType.y11);
        smartquestions.Add(SQDavidType.c31);
        smartquestions.Add(SQDavidType.c32);
        smartquestions.Add(SQDavidType.y91);
        smartquestions.Add(SQDavidType.y92);
        smartquestions.Add(SQDavidType.y101);
        smartquestions.Add(SQDavidType.y102);
        smartquestions.Add(SQDavidType.y121);
        smartquestions.Add(SQDavidType.y131);
        smartquestions.Add(SQDavidType.y151);
        smartquestions.Add(SQDavidType.y161);
        smartquestions.Add(SQDavidType.y93);
        smartquestions.Add(SQDavidType.y103);
        smartquestions.Add(SQDavidType.y141);
        smartquestions.Add(SQDavidType.y171);
        smartquestions.Add(SQDavidType.y122);
        smartquestions.Add(SQDavidType.y132);
        smartquestions.Add(SQDavidType.y152);
        smartquestions.Add(SQDavidType.y162);
        smartquestions.Add(SQDavidType.y142);
        smartquestions.Add(SQDavidType.y172);
        smartquestions.Add(SQDavidType.c411);
        smartquestions.Add(SQDavidType.c412);
        smartquestions.Add(SQDavidType.c421);
        smartquestions.Add(SQDavidType.c422);
        smartquestions.Add(SQDavidType.y1111);
        smartquestions.Add(SQDavidType.y1112);
        smartquestions.Add(SQDavidType.y113);
        smartquestions.Add(SQDavidType.y1122);
        smartquestions.Add(SQDavidType.y21);
        smartquestions.Add(SQDavidType.y19);
        smartquestions.Add(SQDavidType.y231);
        smartquestions.Add(SQDavidType.y232);
        smartquestions.Add(SQDavidType.y251);
        smartquestions.Add(SQDavidType.y252);
        smartquestions.Add(SQDavidType.c1);
        smartquestions.Add(SQDavidType.c2);
        smartquestions.Add(SQDavidType.y241);
        smartquestions.Add(SQDavidType.y242);
        smartquestions.Add(SQDavidType.y18);
        smartquestions.Add(SQDavidType.y41);
        smartquestions.Add(SQDavidType.y45);
        smartquestions.Add(SQDavidType.y46);
        smartquestions.Add(SQDavidType.y471);
        smartquestions.Add(SQDavidType.y472);
        smartquestions.Add(SQDavidType.y441);
        smartquestions.Add(SQDavidType.y442);
        smartquestions.Add(SQDavidType.y811);
        smartquestions.Add(SQDavidType.y812);
        smartquestions.Add(SQDavidType.y443);
        smartquestions.Add(SQDavidType.y444);
        smartquestions.Add(SQDavidType.y431);
        smartquestions.Add(SQDavidType.y432);
        smartquestions.Add(SQDavidType.y433);

        smartquestions.Add(SQTranslationType.tra11);
        smartquestions.Add(SQTranslationType.tra12);
        smartquestions.Add(SQTranslationType.tra21);
        smartquestions.Add(SQTranslationType.tra22);
        smartquestions.Add(SQTranslationType.tra31);
        smartquestions.Add(SQTranslationType.tra32);
        smartquestions.Add(SQTranslationType.tra41);
        smartquestions.Add(SQTranslationType.tra42);
        smartquestions.Add(SQTranslationType.tra43);
        smartquestions.Add(SQTranslationType.tra44);


        smartquestions.Add(SQBalanceType.b0);
        smartquestions.Add(SQBalanceType.b1);
        smartquestions.Add(SQBalanceType.b2);
        smartquestions.Add(SQBalanceType.b3);

        smartquestions.Add(SQTextType.t1);
        smartquestions.Add(SQTextType.t2);

        smartquestions.Add(SQTextType.t41);
        smartquestions.Add(SQTextType.t42);
        smartquestions.Add(SQTextType.t43);
        smartquestions.Add(SQTextType.t44);

        smartquestions.Add(SQTextType.t5);

        smartquestions.Add(SQTextType.t71);
        smartquestions.Add(SQTextType.t72);
        smartquestions.Add(SQTextType.t73);
        smartquestions.Add(SQTextType.t74);
        smartquestions.Add(SQTextType.t75);
        smartquestions.Add(SQTextType.t76);
        smartquestions.Add(SQTextType.t77);
        smartquestions.Add(SQTextType.t78);

        smartquestions.Add(SQTextType.t91);
        smartquestions.Add(SQTextType.t92);

        smartquestions.Add(SQTextType.t81);
        smartquestions.Add(SQTextType.t82);
        smartquestions.Add(SQTextType.t83);
        smartquestions.Add(SQTextType.t84);

        smartquestions.Add(SQTextType.t93);
        smartquestions.Add(SQTextType.t94);
        smartquestions.Add(SQTextType.t951);
        smartquestions.Add(SQTextType.t952);
        smartquestions.Add(SQTextType.t3);
        smartquestions.Add(SQTextType.t6);
       
        smartquestions.Add(SQTextType.t961);
        smartquestions.Add(SQTextType.t962);
        smartquestions.Add(SQTextType.t963);
        smartquestions.Add(SQTextType.t964);
    }
}
