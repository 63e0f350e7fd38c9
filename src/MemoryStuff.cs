/*
 * Shows the memory questions. Each coroutine first shows the symbols, then writes the question
 * into question and destroys the single display image img. M0, M1 and M4 cycle sprites through img
 * every 1.5 s, while M2 and M3 fill the imgs grid at once and wait 5 s. PutText hides the button
 * and sets the question text right away, without showing anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MemoryStuff : MonoBehaviour
{
    public Button bouton;
    public TextMeshProUGUI question;
    public Image img;
    public GameObject parent;

    public List<Image> imgs;

    /// <summary>
    /// Shows sprites 0 to 3 for 6 s in total, so the list needs at least four. The value ga is
    /// printed as given, for example ga 2 gives "2 position".
    /// </summary>
    public IEnumerator CoroutineM0(List<Sprite> sprites, int ga)
    {

        for(int i = 0; i < 4; i++)
        {
            img.sprite = sprites[i];
            yield return new WaitForSeconds(1.5f);
        }
        question.text = " Which symbole appeared in "+ ga.ToString() + " position ?";

        Destroy(img.gameObject);
 
    }

    public IEnumerator CoroutineM1(List<Sprite> sprites)
    {

        // Nine sprites at 1.5 s each take 13.5 s.
        for (int i = 0; i < 9; i++)
        {
            Debug.Log("la");
            img.sprite = sprites[i];
            yield return new WaitForSeconds(1.5f);
        }
        question.text = " Which symbole appears exactly once ?";
        Destroy(img.gameObject);
    }
    
    /// <summary>
    /// PutText adds 1 to position, so position 2 prints "3 position". Types m0 and m4 share this
    /// wording, and any other type leaves the text unchanged.
    /// </summary>
    public void PutText(SQMemoryType type, int position)
    {
        bouton.gameObject.SetActive(false);
        if(type == SQMemoryType.m1)
        {
            question.text = " Which symbole appears exactly once ?";
        }
        else if (type == SQMemoryType.m2)
        {
            question.text = " Which symbole didn't appear?";
        }
        else if(type == SQMemoryType.m3)
        {
            question.text = " Which symbole did appear?";
        }
        else if (type == SQMemoryType.m4 ||  type == SQMemoryType.m0)
        {
            question.text = " Which symbole appeared in " + ( position + 1).ToString() + " position ?";
        }


    }

    public IEnumerator CoroutineM2(List<Sprite> sprites)
    {
        Debug.Log("m2");

        parent.SetActive(true);
        // Both sprites and imgs need at least nine entries.
        for(int i = 0; i < 9; i++)
        {
            imgs[i].sprite = sprites[i];
        }

        yield return new WaitForSeconds(5f);

        question.text = " Which symbole didn't appear?";

        Destroy(img.gameObject);

    }

    public IEnumerator CoroutineM3(List<Sprite> sprites)
    {
        Debug.Log("m3");
        parent.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            imgs[i].sprite = sprites[i];
        }

        yield return new WaitForSeconds(5f);

        question.text = " Which symbole did appear?";
        Debug.Log("putain");
        Destroy(img.gameObject);
    }

    public IEnumerator CoroutineM4(List<Sprite> sprites, int ga)
    {
        // Shows eight sprites for 12 s in total before the positional question.
        for (int i = 0; i < 8; i++)
        {
            img.sprite = sprites[i];
            yield return new WaitForSeconds(1.5f);
        }
        question.text = " Which symbole appeared in " + ga.ToString() + " position ?";
        Destroy(img.gameObject);
    }

}
