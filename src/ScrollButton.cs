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
        // The normalized position runs 0..1, so a held button crosses the whole list in a second.
        Sw.verticalNormalizedPosition += Time.deltaTime;
    }
    public void ScrollDown()
    {
        Sw.verticalNormalizedPosition -= Time.deltaTime;
    }
}
