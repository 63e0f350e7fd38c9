/*
 * Fills two rows of six images, showing qt1 copies of sprites[a1] on side A and qt2 copies of
 * sprites[a2] on side B.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BalanceScript : MonoBehaviour
{
    public List<Image> coteA;
    public List<Image> coteB;
    public List<Sprite> sprites;

    public void Init(int a1, int a2, int qt1, int qt2)
    {
        Sprite spriteA = sprites[a1];
        Sprite spriteB = sprites[a2];
        // Both lists need at least six images; slots past each count are disabled and are never
        // re-enabled here.
        for (int i = 0; i < 6; i++)
        {
            if (i < qt1) { coteA[i].sprite = spriteA; }
            else { coteA[i].enabled = false; }
            if (i < qt2) { coteB[i].sprite = spriteB; }
            else { coteB[i].enabled = false; }
        }
    }
}
