/*
 * Shows three sprites with their own rotations and an optional top or bottom marker; Init sets the
 * sprites and Rot sets angles and markers, independently.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Triplet : MonoBehaviour
{
    public List<Image> images;
    public Image Top;
    public Image Bottom;
    /// <summary>
    /// images must hold at least three entries; only the first three are used.
    /// </summary>
    public void Init(Sprite sp1, Sprite sp2, Sprite sp3) {
        images[0].sprite = sp1;
        images[1].sprite = sp2;
        images[2].sprite = sp3;

    }
    public void Rot(float a1, float a2, float a3, int top)
    {
        images[0].transform.eulerAngles = new Vector3(0, 0, a1);
        images[1].transform.eulerAngles = new Vector3(0, 0, a2);
        images[2].transform.eulerAngles = new Vector3(0, 0, a3);
   
        // top 0 hides both markers, 1 shows only Top, 2 shows only Bottom; any other value leaves
        // them as they were.
        if (top == 0)
        {
            Top.gameObject.SetActive(false);
            Bottom.gameObject.SetActive(false);
        }
        else if (top == 1)
        {
            Top.gameObject.SetActive(true);
            Bottom.gameObject.SetActive(false);
        }
        else if (top == 2)
        {
            Top.gameObject.SetActive(false);
            Bottom.gameObject.SetActive(true);
        }
    }
}
