using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a training question in the eight clue cells and in the eight answer cells that hold
/// QuizzManager's buttons; every list holds the clue cells first, then the answer cells. Only the
/// part for the shown kind of question is active. A cell's area, where moving shapes are placed,
/// is the second Image of an answer cell, which QuizzManager marks for those questions.
/// </summary>
public class SmartQuestionDealer : MonoBehaviour
{
    public GridLayoutGroup cluegrid;
    public List<TextMeshProUGUI> numbers;
    public List<Image> areas;
    public List<Image> shapes;
    public List<Image> shapes2;
    public List<Image> shapes3;
    public List<SunStuff> suns;
    public List<Square4by4> squares;
    public List<Triplet> triplets;
    public BalanceScript balance;
    public BalanceScript balance2;
    public List<Sprite> sprites;
    public Sprite cadre;

    public void PutQuestion(SmartQuestion q)
    {
        SmartQuestionText text = q as SmartQuestionText;
        SmartQuestionTranslation tra = q as SmartQuestionTranslation;
        SmartQuestionDavid david = q as SmartQuestionDavid;
        SmartQuestionBalance bal = q as SmartQuestionBalance;
        bool three = tra != null && (tra.type == SQTranslationType.tra51 || tra.type == SQTranslationType.tra52);
        cluegrid.startAxis = (text != null && text.horizontal) || (tra != null && tra.horizontal) ? GridLayoutGroup.Axis.Horizontal : GridLayoutGroup.Axis.Vertical;
        balance.gameObject.SetActive(bal != null);
        balance2.gameObject.SetActive(bal != null);
        if (bal != null)
        {
            // BalanceScript disables the slots it leaves empty and never turns them back on.
            foreach (Image slot in balance.coteA.Concat(balance.coteB).Concat(balance2.coteA).Concat(balance2.coteB))
            {
                slot.enabled = true;
            }
            balance.Init((int)bal.clues[0], (int)bal.clues[1], (int)bal.clues[2], (int)bal.clues[3]);
            balance2.Init((int)bal.clues[0], (int)bal.clues[1], (int)bal.clues[4], 0);
        }
        for (int c = 0; c < 16; c++)
        {
            int i = c % 8;
            bool answer = c >= 8;
            numbers[c].gameObject.SetActive(text != null || (bal != null && answer));
            numbers[c].text = (answer ? q.answers[i] : q.clues[i]).ToString();
            areas[c].gameObject.SetActive(tra != null);
            areas[c].sprite = cadre;
            areas[c].color = Color.white;
            shapes2[c].gameObject.SetActive(three);
            shapes3[c].gameObject.SetActive(three);
            if (tra != null)
            {
                Place(shapes[c], answer ? tra.anssprite[i] : tra.sprite[i], answer ? tra.answers[i] : tra.clues[i], answer ? tra.complementaryanswers[i] : tra.complementaryclues[i]);
                Place(shapes2[c], answer ? tra.anssprite2[i] : tra.sprite2[i], answer ? tra.ans2[i] : tra.complementaryclues2[i], answer ? tra.ans3[i] : tra.complementaryclues3[i]);
                Place(shapes3[c], answer ? tra.anssprite3[i] : tra.sprite3[i], answer ? tra.ans4[i] : tra.complementaryclues4[i], answer ? tra.ans5[i] : tra.complementaryclues5[i]);
            }
            suns[c].gameObject.SetActive(david != null && david.display == 0);
            squares[c].gameObject.SetActive(david != null && david.display == 1);
            triplets[c].gameObject.SetActive(david != null && david.display == 2);
            if (david != null)
            {
                Draw(c, david, david.frames[c]);
            }
        }
    }

    void Place(Image img, float sprite, float x, float y)
    {
        img.sprite = sprites[(int)sprite];
        img.rectTransform.anchorMin = new Vector2(x, y);
        img.rectTransform.anchorMax = new Vector2(x, y);
    }

    void Draw(int c, SmartQuestionDavid david, List<float> frame)
    {
        if (david.display == 0)
        {
            // SunStuff clones its ray for each entry; the clones of the last question go first.
            SunStuff sun = suns[c];
            for (int k = 0; k < sun.transform.childCount; k++)
            {
                if (sun.transform.GetChild(k).gameObject != sun.rayon)
                {
                    Destroy(sun.transform.GetChild(k).gameObject);
                }
            }
            if (david.coloredByValue)
            {
                sun.Init(frame, "", true);
            }
            else
            {
                sun.Init(frame, true);
            }
        }
        else if (david.display == 1)
        {
            squares[c].Init();
            for (int j = 0; j < frame.Count; j++)
            {
                squares[c].PutS(frame[j], j + 1);
            }
        }
        else
        {
            triplets[c].Init(sprites[david.sprites[0]], sprites[david.sprites[1]], sprites[david.sprites[2]]);
            triplets[c].Rot(45 * frame[0], 45 * frame[1], 45 * frame[2], (int)frame[3]);
        }
    }
}
