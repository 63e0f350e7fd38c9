/*
 * Runs a forty-question multiple-choice test loaded from a file, then can replay the same
 * questions in a review mode with grading and a results panel. StartTest1 or StartTest2 loads a
 * question file and sets up the layout for one of two modes picked by the correction flag;
 * SetQuestion2 then fills eight question cells and eight answer buttons for the current question.
 * During the test, answer clicks write into answersmain and answers, Update counts sixty seconds
 * down per question, and TransitionToNextQuestion logs the time spent and advances. A correction
 * start grades the answersmain left by an earlier test run, so that array must survive between the
 * two calls. After the last question, EndQuizz computes a score from the correct count and total
 * time, shows it on an EndPanel and sends per-question analytics events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.Events;
using UnityEngine.Analytics;
public class QuizzManager21 : MonoBehaviour
{
    private Question currentQuestion;
    /// <summary>
    /// One image per question cell; SetQuestion2 fills indexes 0 to 7 and makes an image
    /// transparent when its cell shows text instead.
    /// </summary>
    public List<Image> questions;
    public List<Image> reponses;
    public List<TextMeshProUGUI> questionsText;
    public List<TextMeshProUGUI> reponsesText;
    private int nbquestions;
    private float starttime;
    public Sprite cadrenormal;
    public Sprite cadreselec;
    public Sprite cadrejuste;
    public Sprite cadrefalse;
    [SerializeField]
    private List<Button> buttons;
    public Button boutonquizz;
    public TextMeshProUGUI timetxt;
    public TextMeshProUGUI qsttxt;
    public TextMeshProUGUI qsttxt2;
    public Image clockimage;
    public GameObject EP;
    /// <summary>
    /// Index of the question on screen, shared by the navigation methods and the answer handlers.
    /// </summary>
    public int current;
    public Button rarrow;
    public Button larrow;
    public Button lstqst;
    public Button quit;
    public Button suivant;
    public Button Reponse;
    /// <summary>
    /// One entry per question left during a test, each equal to starttime minus the moment of
    /// leaving, so the values are negative seconds.
    /// </summary>
    public List<float> times;
    /// <summary>
    /// Graded result per question: 1 correct, 0 wrong, -1 unanswered.
    /// </summary>
    public int[] answers = new int[40];
    /// <summary>
    /// Chosen answer index per question, or -1; correction mode grades these.
    /// </summary>
    public int[] answersmain = new int[40];
    public GameObject ReponsePanel;
    private List<Question> loadedquestions;
    public List<string> filenames;

    /// <summary>
    /// When true, the timer is hidden, arrows and the question list allow free navigation, correct
    /// answers are highlighted and answer clicks do nothing.
    /// </summary>
    public bool correction;
    /// <summary>
    /// Status icons for the question panel: index 1 unanswered, 3 correct, 0 wrong.
    /// </summary>
    public List<Sprite> qpSprite;

    public GameObject warningpanel;
    public GameObject questionpanel;
    public GameObject questioninfo;
    /// <summary>
    /// Listeners are cleared before being added so that enabling the component again does not stack
    /// duplicate handlers. Outside correction the next button starts at half alpha, and TryNext
    /// reads that alpha as its state.
    /// </summary>
    private void OnEnable()
    {
        larrow.onClick.RemoveAllListeners();
        rarrow.onClick.RemoveAllListeners();
        suivant.onClick.RemoveAllListeners();
        larrow.onClick.AddListener(TransitionToPrecedentQuestion);
        rarrow.onClick.AddListener(TransitionToNextQuestion);
        Reponse.onClick.RemoveAllListeners();
        Reponse.onClick.AddListener(ShowIndice);
        suivant.onClick.AddListener(()=>{TryNext();});

        if(!correction)
        {
        suivant.GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
        }
        lstqst.onClick.RemoveAllListeners();
        lstqst.onClick.AddListener(()=>{PutQuestionPanel();});
        lstqst.gameObject.SetActive(false);
        quit.onClick.RemoveAllListeners();
        quit.onClick.AddListener(()=>{OnClick();});
    }
    /// <summary>
    /// Opens a hint panel for the current question; the first question's correct index being 4
    /// selects the indice_1_ key set, otherwise indice_2_, with suffix current+1, so question 0
    /// uses indice_1_1 or indice_2_1.
    /// </summary>
    void ShowIndice()
    {
        GameObject instance = Instantiate(ReponsePanel, FindObjectOfType<Canvas>().transform);
        if(loadedquestions[0].goodanswer == 4)
        {
            instance.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("indice_1_"+(current+1).ToString(), instance.GetComponentInChildren<TextMeshProUGUI>());
        }
        else
        {
            instance.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("indice_2_"+(current+1).ToString(), instance.GetComponentInChildren<TextMeshProUGUI>());
        }
    }
    /// <summary>
    /// While the next button is dimmed (no answer chosen), a click only makes it opaque, so
    /// skipping an unanswered question takes two clicks; once opaque, a click advances.
    /// </summary>
    private void TryNext()
    {
        if(suivant.GetComponent<Image>().color == new Color(1f,1f,1f,0.5f))
        {
            suivant.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        }
        else
        {
            TransitionToNextQuestion();
        }
    }
    /// <summary>
    /// Counts down sixty seconds per question, stopping when timetxt is inactive.
    /// </summary>
    void Update()
    {
        if(timetxt!=null && timetxt.IsActive())
        {
            // Seconds left, since SetQuestion2 resets starttime: 17.5 seconds after the reset this
            // gives 42.5.
            float realtime = 60 - Time.realtimeSinceStartup + starttime;
            // fillAmount still holds last frame's value, so this fires only on the frame that
            // crosses 10 seconds: 10.01/60 ≈ 0.1668 is above 1/6, and the new fill 9.99/60 then
            // fails the test.
            if(clockimage.fillAmount > 1/6f && realtime < 10)
            {
                Handheld.Vibrate();
            }
            if(realtime < 0)
            {
                // Advancing calls SetQuestion2, which resets starttime and restarts the sixty
                // seconds; on the last question EndQuizz hides timetxt instead.
                TransitionToNextQuestion();
            }
            clockimage.fillAmount = realtime/60;
            // Shows whole seconds, a colon, the tenths digit and a trailing 0: 42.37 gives 42 and
            // floor(423.7 − 420) = 3, so "42:30".
            timetxt.text = Mathf.FloorToInt(realtime).ToString("00") + ":" + Mathf.FloorToInt(10*realtime - 10*Mathf.FloorToInt(realtime)).ToString("0") + "0";
        }
    }

    /// <summary>
    /// Loads the first question file; in correction mode it grades the picks kept in answersmain,
    /// otherwise it clears all answers and times for a new timed run.
    /// </summary>
    public void StartTest1()
    {
        GetComponent<QuizzManager>().enabled = false;
        GenerateQuestions2(0);
        starttime = Time.realtimeSinceStartup;
        if(correction)
        {
        timetxt.gameObject.SetActive(false);
        timetxt.transform.parent.gameObject.SetActive(false);
        rarrow.gameObject.SetActive(true);
        larrow.gameObject.SetActive(true);
        qsttxt.gameObject.SetActive(true);
        qsttxt2.gameObject.SetActive(false);
        lstqst.gameObject.SetActive(true);
        Reponse.gameObject.SetActive(true);
        suivant.gameObject.SetActive(false);
        // Assumes at least forty loaded questions, as loadedquestions[i] is read up to index 39.
        for(int i = 0 ; i < 40 ; i++)
        {
            if(answersmain[i] == loadedquestions[i].goodanswer)
            {
                answers[i] = 1;
            }
            else if(answersmain[i] == -1)
            {
                answers[i] = -1;
            }
            else
            {
                answers[i] = 0;
            }
        }
        }
        else
        {
        times.Clear();
        timetxt.gameObject.SetActive(true);
        timetxt.transform.parent.gameObject.SetActive(true);
        rarrow.gameObject.SetActive(false);
        larrow.gameObject.SetActive(false);
        qsttxt.gameObject.SetActive(false);
        qsttxt2.gameObject.SetActive(true);
        lstqst.gameObject.SetActive(false);
        Reponse.gameObject.SetActive(false);
        suivant.gameObject.SetActive(true);
        for(int i = 0 ; i < 40 ; i++)
        {
            answers[i] = -1;
            answersmain[i] = -1;
        }
        }
        SetQuestion2(0);
    }

    /// <summary>
    /// Same as StartTest1 but loads the second question file and first replaces answers with a
    /// fresh array; answersmain is kept for grading.
    /// </summary>
    public void StartTest2()
    {
        answers = new int[40];
        GetComponent<QuizzManager>().enabled = false;
        GenerateQuestions2(1);
        starttime = Time.realtimeSinceStartup;
        if(correction)
        {
        times.Clear();
        timetxt.gameObject.SetActive(false);
        timetxt.transform.parent.gameObject.SetActive(false);
        rarrow.gameObject.SetActive(true);
        larrow.gameObject.SetActive(true);
        qsttxt.gameObject.SetActive(true);
        qsttxt2.gameObject.SetActive(false);
        lstqst.gameObject.SetActive(true);
        Reponse.gameObject.SetActive(true);
        suivant.gameObject.SetActive(false);
        for(int i = 0 ; i < 40 ; i++)
        {
            if(answersmain[i] == loadedquestions[i].goodanswer)
            {
                answers[i] = 1;
            }
            else if(answersmain[i] == -1)
            {
                answers[i] = -1;
            }
            else
            {
                answers[i] = 0;
            }
        }
        }
        else
        {
        times.Clear();
        timetxt.gameObject.SetActive(true);
        timetxt.transform.parent.gameObject.SetActive(true);
        rarrow.gameObject.SetActive(false);
        larrow.gameObject.SetActive(false);
        qsttxt.gameObject.SetActive(false);
        qsttxt2.gameObject.SetActive(true);
        lstqst.gameObject.SetActive(false);
        Reponse.gameObject.SetActive(false);
        suivant.gameObject.SetActive(true);
        for(int i = 0 ; i < 40 ; i++)
        {
            answers[i] = -1;
            answersmain[i] = -1;
        }
        }
        SetQuestion2(0);
    }

    /// <summary>
    /// Loads the question list and sets each question's goodanswer to the index of its first
    /// Correct answer; a question with no Correct answer keeps the loaded value.
    /// </summary>
    void GenerateQuestions2(int i)
    {
        QuizAppContainer serialized = QuizAppContainer.Load(filenames[i]);
        loadedquestions = serialized.Quizes;
        foreach(Question question in loadedquestions)
        {
            int index = 0;
            foreach(Answers a in question.Answer)
            {
                if(a.Correct)
                {
                    question.goodanswer = index;
                    break;
                }
                index += 1;
            }
        }
    }
    /// <summary>
    /// Shows question randomQuestionsIndex and restarts its sixty-second clock; it reads eight
    /// entries from Questions and Answer, so each question needs at least eight of each.
    /// </summary>
    public void SetQuestion2(int randomQuestionsIndex)
    {
        starttime = Time.realtimeSinceStartup;
        current = randomQuestionsIndex;
        foreach(Button a in buttons)
        {
            a.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            a.transform.parent.GetComponent<Image>().color = Color.white;
        }
        
        // The earlier pick gets the juste frame tinted red; in correction the loop below repaints
        // the correct answer green, so a right pick ends green and a wrong one stays red beside
        // the green answer.
        if(answersmain[current]>-1)
        {
            buttons[answersmain[current]].transform.parent.GetComponent<Image>().sprite = cadrejuste;
            buttons[answersmain[current]].transform.parent.GetComponent<Image>().color = new Color(0.8352941f, 0.2588235f, 0.2588235f);
        }

            qsttxt.text = LocalizationManager.instance.GetLocalizedValue("question", qsttxt) + " " + (randomQuestionsIndex+1).ToString();
            qsttxt2.text = (randomQuestionsIndex + 1).ToString() + "/40";

            currentQuestion = loadedquestions[randomQuestionsIndex];
            StartCoroutine(questionsText[0].gameObject.GetComponent<MinSize>().Size());
            StartCoroutine(reponsesText[0].gameObject.GetComponent<MinSize>().Size());
            for (int k = 0; k < 8; k++)
            {
            // Copies the loop variable so each click lambda keeps its own index.
            int i = k;
                if(correction && currentQuestion.Answer[i].Correct)
                {
                    buttons[i].transform.parent.GetComponent<Image>().sprite = cadrejuste;
                    buttons[i].transform.parent.GetComponent<Image>().color = new Color(0.6509804f, 0.8352941f, 0.4745098f);
                }
                buttons[i].onClick.RemoveAllListeners();
                if (!correction)
                {
                    if (currentQuestion.Answer[i].Correct)
                    {
                        currentQuestion.goodanswer = i;
                        buttons[i].onClick.AddListener(() => GoodAnswer(i));
                    }
                    else
                    {
                        buttons[i].onClick.AddListener(() => FalseAnswer(i));
                    }
                }
                // A string longer than 8 characters starting with "Texte" is shown as text from
                // its ninth character on, with the image made transparent; any other string is
                // loaded as a sprite from Resources by that path.
                if(currentQuestion.Questions[i].Length >8 && currentQuestion.Questions[i].Substring(0,5)=="Texte")
                {
                    questions[i].color = new Color(1, 1, 1 , 0);
                    questionsText[i].enabled = true;
                    questionsText[i].text = currentQuestion.Questions[i].Substring(8);
                }
                else
                {
                    questions[i].color = new Color(1, 1, 1 , 1);
                    questionsText[i].enabled = false;
                    questions[i].sprite = Resources.Load<Sprite>(currentQuestion.Questions[i]);
                    
                }
                if(currentQuestion.Answer[i].Choices.Length >8 && currentQuestion.Answer[i].Choices.Substring(0,5)=="Texte")
                    {
                    reponses[i].color = new Color(1, 1, 1 , 0);
                    reponsesText[i].enabled = true;
                    reponsesText[i].text = currentQuestion.Answer[i].Choices.Substring(8);
                    }
                    else
                    {
                    reponsesText[i].enabled = false;
                    reponses[i].color = new Color(1, 1, 1 , 1);
                    reponses[i].sprite = Resources.Load<Sprite>(currentQuestion.Answer[i].Choices);
                    }
            }
    }
    /// <summary>
    /// Returns a random permutation of 0 to max-1 by repeatedly drawing a remaining value and
    /// removing it; max 0 gives an empty list.
    /// </summary>
    private List<int> Shuffle(int max)
    {
        List<int> randomNumberList = new List<int>();
        for(int i = 0; i < max; ++i)
        {
            randomNumberList.Add(i);
        }
        List<int> shuffleList = new List<int>();
         for(int i = 0; i < max; ++i)
        {
            shuffleList.Add(randomNumberList[UnityEngine.Random.Range(0,randomNumberList.Count)]);
            randomNumberList.Remove(shuffleList[i]);
        }
        return shuffleList;
    }

    /// <summary>
    /// Outside correction, dims the next button and records the time for the question being left,
    /// then shows the next question or, after the last, ends the quiz.
    /// </summary>
    public void TransitionToNextQuestion()
    {
        if(!correction)
        {
        suivant.GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
        // Leaving 23 seconds after starttime adds -23.
        times.Add(-Time.realtimeSinceStartup + starttime);
        }
        if (current < loadedquestions.Count - 1)
        {
        current +=1;
        SetQuestion2(current);
        }
        else
        {
        EndQuizz();
        }
    }

    /// <summary>
    /// From the first question, wraps to the last and opens the question list, which only appears
    /// in correction mode.
    /// </summary>
    public void TransitionToPrecedentQuestion()
    {
        if (current > 0)
        {
        current -=1;
        SetQuestion2(current);
        }
        else
        {
        current = loadedquestions.Count-1;
        SetQuestion2(current);
        PutQuestionPanel();
        }
    }
    /// <summary>
    /// Builds a list of all forty questions with a status icon each; clicking an entry closes any
    /// EndPanel, jumps to that question and closes the list, in that listener order.
    /// </summary>
    public void PutQuestionPanel()
    {
        if(!correction){return;}
        GameObject instance = Instantiate(questionpanel, transform);
        for(int k = 0; k < 40 ; k++)
        {
            GameObject instance2 = Instantiate(questioninfo, instance.GetComponentInChildren<SmartLayoutGroup>().transform);
            // Pads to two digits, so entries read 01 to 40.
            if(k<9)
            {
            instance2.GetComponentInChildren<TextMeshProUGUI>().text = "0" + (k+ 1).ToString();
            }
            else
            {
            instance2.GetComponentInChildren<TextMeshProUGUI>().text = (k + 1).ToString();
            }

            if(answersmain[k] < 0)
            {
            // Index 2 of the entry's Images, the root included, depends on the questioninfo prefab
            // hierarchy.
            instance2.GetComponentsInChildren<Image>()[2].sprite = qpSprite[1];
            }
            else if(answersmain[k] == loadedquestions[k].goodanswer )
            {
            instance2.GetComponentsInChildren<Image>()[2].sprite = qpSprite[3];
            }
            else
            {
            instance2.GetComponentsInChildren<Image>()[2].sprite = qpSprite[0];
            }
        
            int i = k; 
            instance2.GetComponent<Button>().onClick.AddListener(()=>{if(FindObjectOfType<EndPanel>()!=null){Destroy(FindObjectOfType<EndPanel>().gameObject);}});
            instance2.GetComponent<Button>().onClick.AddListener(()=>{SetQuestion2(i);});
            instance2.GetComponent<Button>().onClick.AddListener(()=>{Destroy(instance);});
        }
    }
    /// <summary>
    /// Clicking the already chosen answer clears it back to unanswered; any other click records it
    /// as correct, selects its frame and makes the next button opaque. Clearing leaves the next
    /// button opaque.
    /// </summary>
    private void GoodAnswer(int k)
    {
        if(answersmain[current] == k)
        {
        answers[current] = -1;
        answersmain[current] = -1;
        foreach(Button a in buttons)
        {
            a.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            a.transform.parent.GetComponent<Image>().color = Color.white;
        }
        }
        else
        {
        suivant.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        answers[current] = 1;
        answersmain[current] = k;
        foreach(Button a in buttons)
        {
            a.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            a.transform.parent.GetComponent<Image>().color = Color.white;
        }
        buttons[k].transform.parent.GetComponent<Image>().sprite = cadreselec;
        buttons[k].transform.parent.GetComponent<Image>().color = Color.white;
        }
    }
    /// <summary>
    /// Same toggle as GoodAnswer, but records the pick as wrong.
    /// </summary>
    private void FalseAnswer(int k)
    {
        if(answersmain[current] == k)
        {
        answers[current] = -1;
        answersmain[current] = -1;
        foreach(Button a in buttons)
        {
            a.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            a.transform.parent.GetComponent<Image>().color = Color.white;
        }
        }
        else
        {
        suivant.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        answers[current] = 0;
        answersmain[current] = k;
        foreach(Button a in buttons)
        {
            a.transform.parent.GetComponent<Image>().sprite = cadrenormal;
            a.transform.parent.GetComponent<Image>().color = Color.white;
        }
        buttons[k].transform.parent.GetComponent<Image>().sprite = cadreselec;
        buttons[k].transform.parent.GetComponent<Image>().color = Color.white;
        }
    }
    /// <summary>
    /// Opens a confirmation panel whose second button confirms: in correction it destroys this
    /// whole GameObject, otherwise it ends the quiz. The first and third buttons only close the
    /// panel, so the prefab's button order matters.
    /// </summary>
    public void OnClick()
    {
        if(correction)
        {
        GameObject instance_ = Instantiate(warningpanel, transform);
        instance_.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("resultat_retour_b",instance_.GetComponentInChildren<TextMeshProUGUI>());
        instance_.GetComponentsInChildren<Button>()[1].onClick.AddListener(()=>{Destroy(gameObject);});
        instance_.GetComponentsInChildren<Button>()[1].onClick.AddListener(()=>{Destroy(instance_);});
        instance_.GetComponentsInChildren<Button>()[0].onClick.AddListener(()=>{Destroy(instance_);});
        instance_.GetComponentsInChildren<Button>()[2].onClick.AddListener(()=>{Destroy(instance_);});
        }
        else
        {
        GameObject instance_ = Instantiate(warningpanel, transform);
        instance_.GetComponentInChildren<TextMeshProUGUI>().text = LocalizationManager.instance.GetLocalizedValue("endqi",instance_.GetComponentInChildren<TextMeshProUGUI>());
        instance_.GetComponentsInChildren<Button>()[1].onClick.AddListener(()=>{EndQuizz();});
        instance_.GetComponentsInChildren<Button>()[1].onClick.AddListener(()=>{Destroy(instance_);});
        instance_.GetComponentsInChildren<Button>()[0].onClick.AddListener(()=>{Destroy(instance_);});
        instance_.GetComponentsInChildren<Button>()[2].onClick.AddListener(()=>{Destroy(instance_);});
        }
    }
    
    /// <summary>
    /// Switches to the review layout, scores the run, shows the EndPanel and sends the analytics
    /// events.
    /// </summary>
    public void EndQuizz()
    {
        lstqst.gameObject.SetActive(true);
        timetxt.transform.parent.gameObject.SetActive(false);
        // Update checks timetxt.IsActive(), so hiding it stops the countdown.
        timetxt.gameObject.SetActive(false);
        rarrow.gameObject.SetActive(true);
        larrow.gameObject.SetActive(true);
        qsttxt.gameObject.SetActive(true);
        qsttxt2.gameObject.SetActive(false);
        lstqst.gameObject.SetActive(true);        
        Reponse.gameObject.SetActive(true);
        Debug.Log(times.Count);
        suivant.gameObject.SetActive(false);
        int count = answers.Where(p => p == 1).Count();
        // Wrong answers: forty minus correct minus unanswered.
        float count2 = 40-count-answers.Where(p => p == -1).Count();
        EndPanel ep = Instantiate(EP, transform).GetComponent<EndPanel>();
        // Subtracting each negative entry from 2400 and then subtracting the result from 2400
        // leaves the plain sum of times, minus the total seconds spent: forty questions of 30
        // seconds give -1200.
        float accu = 40*60;
        for(int i =0 ; i < times.Count ; i++)
        {
            accu -= times[i];
        }
        accu = 40*60 - accu;

        float alpha = 1/26f;

        if(loadedquestions[0].goodanswer == 4)
        {
            alpha = 1/25f;
        }
        else
        {
            alpha = 1/25f;
        }
        // The ratio compares f(count) with f(40), where f(x) = α²x⁴/4 − 2αx³/3 + x²/2 is the
        // integral of t(1−αt)² from 0 to x; it is scaled by 130 and the time factor, then count
        // minus an eighth of the wrong answers is added, the total is floored at 0 and 50 is
        // added. All 40 correct with accu −1200: factor 1 + (−1000/10000) = 0.9, 117 + 40 = 157,
        // result 207; none correct and 40 wrong: −5 floors to 0, result 50.
        int qi = 50 + Mathf.FloorToInt(Mathf.Max(130f*(Mathf.Pow(alpha,2)*Mathf.Pow(count,4)/4f - 2*alpha*Mathf.Pow(count,3)/3f + Mathf.Pow(count,2)/2f)/(Mathf.Pow(alpha,2)*Mathf.Pow(40,4)/4f - 2*alpha*Mathf.Pow(40,3)/3f + Mathf.Pow(40,2)/2f)*(1 + (accu+200f)/10000f) + count - (1/8f)*count2,0f));
        Debug.Log(accu);
        if(qi > 190 && accu>-200)
        {
            qi = 2;
        }
        qi = Mathf.Min(qi, 210);
        // A correction pass without recorded times shows the stored score for the test identified
        // by the first question's correct index.
        if(correction && times.Count == 0)
        {
            if(loadedquestions[0].goodanswer == 4)
            {
                qi = PlayerPrefs.GetInt("qi1");
            }
            else
            {
                qi = PlayerPrefs.GetInt("qi2");
            }
        }
        ep.Display(qi, !correction, loadedquestions[0].goodanswer == 4, count);

        // Sends four events of up to ten entries each, keyed by question index, with answers times
        // the recorded time: a correct answer taking 12 seconds sends -12, a wrong one 0 and an
        // unanswered one +12; questions without a recorded time are skipped.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        for(int i = 0 ; i < 10 ; i ++)
        {
            if(times.Count>i)
                {
                    parameters.Add(i.ToString(), answers[i]*times[i]);
                }
        }
        Analytics.CustomEvent("resultat1", parameters);
        parameters = new Dictionary<string, object>();
        for(int i = 10 ; i < 20 ; i ++)
        {
            if(times.Count>i)
                {
                    parameters.Add(i.ToString(), answers[i]*times[i]);
                }
        }
        Analytics.CustomEvent("resultat2", parameters);
        parameters = new Dictionary<string, object>();
        for(int i = 20 ; i < 30 ; i ++)
        {
            if(times.Count>i)
                {
                    parameters.Add(i.ToString(), answers[i]*times[i]);
                }
        }
        Analytics.CustomEvent("resultat3", parameters);
        parameters = new Dictionary<string, object>();
        for(int i = 30 ; i < 40 ; i ++)
        {
            if(times.Count>i)
                {
                    parameters.Add(i.ToString(), answers[i]*times[i]);
                }
        }
        Analytics.CustomEvent("resultat4", parameters);
    }
}
