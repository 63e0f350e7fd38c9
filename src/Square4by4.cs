/*
 * Shows a grid of 16 cells as sprites: Init clears all cells, Put paints cells in list order, and
 * PutS sets one cell to one of four sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Square4by4 : MonoBehaviour
{
    public List<Image> imgs;
    public Sprite empty;
    public Sprite full;
    public Sprite full2;
    public Sprite full3;
    public void Put(List<int> lst)
    {
        int k = 0;
        foreach (var item in lst)
        {
            // Values other than 0 and 1 leave the cell unchanged but still advance k.
            if (item == 0)
            {
                imgs[k].sprite = empty;
            }
            else if (item == 1)
            {
                imgs[k].sprite = full;
            }
            k++;
        }
    }
    public void Init()
    {
        for (int i = 0; i < 16; i++)
        {
            imgs[i].sprite = empty;
        }
    }
    public void PutS(float i, int stuf)
    {
        // The float index is floored, so 3.7 addresses cell 3; stuf outside 0–3 changes nothing.
        int j = Mathf.FloorToInt(i);
        if (stuf == 0)
        {
            imgs[j].sprite = empty;
        }
        else if (stuf == 1)
        {
            imgs[j].sprite = full;
        }
        else if (stuf == 2)
        {
            imgs[j].sprite = full2;
        }
        else if (stuf == 3)
        {
            imgs[j].sprite = full3;
        }
    }
}
