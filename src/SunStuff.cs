/*
 * Lays out rays around a center by rotation: the first list value turns the template object rayon,
 * and every later non-negative value adds a rotated clone of it as a child of this object. Each
 * angle is the value times 360 divided by nbrayons. The three-argument Init colors each ray by its
 * value mod 4, while the two-argument Init colors only the first three clones by their list
 * position when asked. An empty list hides the template and adds nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SunStuff : MonoBehaviour
{
    public int nbrayons;
    public GameObject rayon;
   

    /// <summary>
    /// If `coloredByValue` is true, each ray's color comes from its value mod 4. Otherwise this
    /// falls back to the two-argument overload with no coloring.
    /// </summary>
    public void Init(List<float> malist, string a, bool coloredByValue) {
        if (!coloredByValue)
            Init(malist, false);
        else {
            if (malist.Count == 0)
                rayon.SetActive(false);
            else {
                rayon.SetActive(true);
                // The step is 360 / nbrayons degrees: 8 gives 45, so value 3 points at 135 degrees.
                rayon.transform.eulerAngles = new Vector3(0, 0, (360f / nbrayons) * malist[0]);
                // The float remainder picks the color: 5 gives 1 and the first color, while 4, 1.5
                // or a negative value fall through to the last color.
                if (malist[0] % 4 == 1) rayon.GetComponent<Image>().color = new Color(0.73828125f, 0.5234375f, 0.3515625f);

                else if (malist[0] % 4 == 2) rayon.GetComponent<Image>().color = new Color(0.45703125f, 0.625f, 0.51953125f);
                else if (malist[0] % 4 == 3) rayon.GetComponent<Image>().color = new Color(0.875f, 0.27734375f, 0.27734375f);
                else rayon.GetComponent<Image>().color = new Color(0.671875f, 0.3515625f, 0.73828125f);
            }
            // Starts at 1 because entry 0 was drawn with the template itself; negative entries
            // after it are skipped, but entry 0 is not checked.
            for (int i = 1; i < malist.Count; i++) {

                if (malist[i] >= 0f) {
                    // The clone copies the template's current rotation and color, which the next
                    // lines overwrite.
                    GameObject R = Instantiate(rayon, transform);
                    R.transform.eulerAngles = new Vector3(0, 0, (360f / nbrayons) * malist[i]);

                    if (malist[i] % 4 == 1) R.GetComponent<Image>().color = new Color(0.73828125f, 0.5234375f, 0.3515625f);
                    else if (malist[i] % 4 == 2) R.GetComponent<Image>().color = new Color(0.45703125f, 0.625f, 0.51953125f);
                    else if (malist[i] % 4 == 3) R.GetComponent<Image>().color = new Color(0.875f, 0.27734375f, 0.27734375f);
                    else R.GetComponent<Image>().color = new Color(0.671875f, 0.3515625f, 0.73828125f);
                }
            }
        }


    }
    public void Init(List<float> malist, bool colored) {
        if (malist.Count == 0)
            rayon.SetActive(false);
        else {
            rayon.SetActive(true);
            rayon.transform.eulerAngles = new Vector3(0, 0, (360f / nbrayons) * malist[0]);
            // The template always gets the last color here, whatever colored is.
            rayon.GetComponent<Image>().color = new Color(0.671875f, 0.3515625f, 0.73828125f);
        }

        for (int i = 1; i < malist.Count; i++) {
            if (malist[i] >= 0f) {
                GameObject R = Instantiate(rayon, transform);
                R.transform.eulerAngles = new Vector3(0, 0, (360f / nbrayons) * malist[i]);

                // Positions 1 to 3 get the three other colors; position 4 onward, or any clone
                // when colored is false, gets the last color.
                if (colored && i == 1) R.GetComponent<Image>().color = new Color(0.73828125f, 0.5234375f, 0.3515625f);
                else if (colored && i == 2) R.GetComponent<Image>().color = new Color(0.45703125f, 0.625f, 0.51953125f);
                else if (colored && i == 3) R.GetComponent<Image>().color = new Color(0.875f, 0.27734375f, 0.27734375f);
                else R.GetComponent<Image>().color = new Color(0.671875f, 0.3515625f, 0.73828125f);
            }
        }
    }
}
