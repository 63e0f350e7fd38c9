/*
 * Renders the score chart for every score from 40 to 209 and saves a screenshot of each as a PNG.
 * After a 3 s wait, Display redraws the bell curve with the score marked and sets the score text
 * and image. TakePicture then captures the screen. ToDestroy keeps the previous bars so they are
 * cleared first, leaving one marker in each capture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PhotoTool : MonoBehaviour
{

    public RectTransform GaussianParent;
    public Transform Bar;
    public TextMeshProUGUI scoreText;
    public GameObject line;
    public GameObject grad;

    public List<Sprite> QImen;

    public Image qiman;

    private List<GameObject> ToDestroy = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(TakeAllPictures());

    }

    private IEnumerator TakeAllPictures()
    {
        yield return new WaitForSeconds(3f);

       

        for(int i = 40; i<210; i++)
        {
            Display(i);
            // ReadPixels needs the frame fully rendered, so the capture waits for the end of the
            // frame.
            yield return new WaitForEndOfFrame();
            TakePicture(i);
            yield return null;


        }

       

     
    }

    public void TakePicture(int i)
    {

         

        int width = Screen.width;
        int height = Screen.height;
        Texture2D myTexture = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        myTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        myTexture.Apply();
        

     
        // The path is relative, for example "QI100.png" for score 100, and is resolved against the
        // process working directory.
        string name = "QI"+ i.ToString() +".png";
        System.IO.File.WriteAllBytes(name, myTexture.EncodeToPNG());
        Destroy(myTexture);


    }

    public void Display(int score)
    {

        foreach(GameObject go in ToDestroy)
        {
            Destroy(go);
        }
        // The chart has 360 bars, with i from 120 to 479, so i/3 covers scores 40 to 159.7. The
        // height is 0.9·max·exp(−45·(i/399 − 0.7518797)²), which peaks at i = 300, score 100. At
        // score 70 (i = 210) a bar is about 10% of the peak.
        float maxheight = GaussianParent.rect.height;
        for (float i = 120; i < 480; i++)
        {

            RectTransform rt = Instantiate(Bar, GaussianParent).GetComponent<RectTransform>();

            rt.sizeDelta = new Vector2(0, 0.9f * maxheight * Mathf.Exp(-45 * (((i / 3f) / 133f - 0.7518797f) * ((i / 3f) / 133f - 0.7518797f))));
           

            // The bars with i strictly between 3·score−2 and 3·score+2, for example 299 to 301 for
            // score 100, become red full-height markers with a white child bar.
            if(i < 3 * score + 2 && i > 3 * score -2)
            {

                rt.GetComponent<Image>().color = Color.red;
                rt.sizeDelta = new Vector2(0, 0.9f * maxheight);

                RectTransform l = Instantiate(Bar, rt).GetComponent<RectTransform>();
                
                    l.sizeDelta = new Vector2(0, 0.9f * maxheight - l.rect.height + 10);

                l.GetComponent<Image>().color = Color.white;


                ToDestroy.Add(l.gameObject);

            }

            ToDestroy.Add(rt.gameObject);



        }

       





        

        scoreText.text = score.ToString();

        // Scores below 90 get sprite 0, scores from 90 to 119 get sprite 1, and scores of 120 or
        // more get sprite 2.
        if(score <60)
        {
            qiman.sprite = QImen[0];
        }
        else if (score < 70)
        {
            qiman.sprite = QImen[0];
        }
        else if(score < 80)
        {
            qiman.sprite = QImen[0];
        }
        else if(score < 90)
        {
            qiman.sprite = QImen[0];
        }
        else if(score < 110)
        {
            qiman.sprite = QImen[1];
        }
        else if (score <120)
        {
            qiman.sprite = QImen[1];
        }
        else if(score < 130)
        {
            qiman.sprite = QImen[2];
        }
        else 
        {
            qiman.sprite = QImen[2];
        }
    }
}
