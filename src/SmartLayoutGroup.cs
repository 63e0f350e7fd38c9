/*
 * Sets a grid's cell size so i columns and j rows fit this rect, with cell height equal to
 * highfactor times the width. It runs at Start and again one frame later, using the rect's size at
 * that point.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmartLayoutGroup : MonoBehaviour
{
    public GridLayoutGroup gr;
    public int i;
    public int j;
    public float scale;
    float l;
    public float highfactor=1;
    


    void Start()
    {
        // padding.horizontal already sums both sides. Example: width 1000, i = 4, spacing 10,
        // padding 20 a side gives 1000 - 40 - 30 = 930, so 232.5 per column.
        float width = (transform as RectTransform).rect.width - gr.padding.horizontal - gr.spacing.x * (i - 1);
        float height = (transform as RectTransform).rect.height - gr.padding.vertical - gr.spacing.y * (j - 1);
        if (scale == 0)
        {
            // With scale 0 the cell is the smaller per-cell share of the space left after padding
            // and spacing.
            l = Mathf.Min(width / i, height / j);

        }
        else
        {
            // Otherwise padding and spacing are ignored: a rect 800 wide with i = 4 and scale 2
            // gives 100, unless the height share is smaller.
            l = 1 / scale * Mathf.Min((transform as RectTransform).rect.width / i, (transform as RectTransform).rect.height / j);
        }
        gr.cellSize = new Vector2(l, highfactor* l);
        StartCoroutine(ResizeNextFrame());
    }
    System.Collections.IEnumerator ResizeNextFrame()
    {
        yield return null;
    float width = (transform as RectTransform).rect.width - gr.padding.horizontal - gr.spacing.x * (i - 1);
    float height = (transform as RectTransform).rect.height - gr.padding.vertical - gr.spacing.y * (j - 1);
        if (scale == 0)
    {
        l = Mathf.Min(width / i, height / j);

    }
    else
    {
        l = 1 / scale * Mathf.Min((transform as RectTransform).rect.width / i, (transform as RectTransform).rect.height / j);
    }
        gr.cellSize = new Vector2(l, highfactor* l);
    }
}
