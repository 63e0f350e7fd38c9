/*
 * Destroys the game object this component sits on whenever Onclick is invoked, such as from a
 * button event.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public void Onclick()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
