using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scrolls a ScrollRect for as long as the pointer is held down on this button.
/// </summary>
public class ScrollButton : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
    public bool up;
    public ScrollRect Sw;
    bool Pressed = false;

    // Update is called once per frame
    void Update()
    {
        if (up&&Pressed)
        {
            ScrollUp();
        }
        else if(!up && Pressed)
        {
            ScrollDown();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
    public void ScrollUp()
    {
        // Adding 10 to a normalized position in 0..1 jumps straight to the end, so a held button
        // reaches the edge in one frame.
        Sw.verticalNormalizedPosition += 10f;
    }
    public void ScrollDown()
    {
        Sw.verticalNormalizedPosition -= 10f;
    }
}
