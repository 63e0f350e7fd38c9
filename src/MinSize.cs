/*
 * Gives a group of TextMeshPro labels one shared font size. Auto-sizing is enabled on both lists,
 * and after one frame the smallest size among the active labels in tmp is applied to both lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MinSize : MonoBehaviour
{
    public List<TextMeshProUGUI> tmp;

    public List<TextMeshProUGUI> tmpesclave;

    private void OnEnable()
    {
        StartCoroutine(Size());
    }

    public IEnumerator Size()
    {

        foreach(TextMeshProUGUI t in tmp)
        {
            t.enableAutoSizing = true;
            t.fontSizeMax = 100;

        }
        foreach (TextMeshProUGUI t in tmpesclave)
        {
            t.enableAutoSizing = true;
            

        }
        // The one-frame wait lets auto-sizing compute the sizes before they are read.
        yield return null;
        // The search starts at the cap of 100; for example, active sizes 42 and 36 give 36. If no
        // label in tmp is active, the size stays 100.
        float minfont = 100;
        foreach (TextMeshProUGUI t in tmp)
        {
            if(t.IsActive()){
                if(t.fontSize < minfont)
                {
                    minfont = t.fontSize;

                }

            }

        }
        
        // fontSizeMax is set along with fontSize so that auto-sizing cannot grow past the shared
        // value.
        foreach (TextMeshProUGUI t in tmp)
        {
            t.fontSizeMax = minfont;
            t.fontSize = minfont;
        }
        
         foreach (TextMeshProUGUI t in tmpesclave)
        {
            
            t.fontSizeMax = minfont;
            t.fontSize = minfont;

        }
        yield return null;
    }
}
