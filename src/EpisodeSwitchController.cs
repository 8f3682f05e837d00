/*
 * The No handler hides this panel, and the Yes handler does nothing.
 */
using UnityEngine;

public class EpisodeSwitchController : MonoBehaviour
{

    void YesPressed()
    {
    }

    void NoPressed()
    {
        gameObject.SetActive(false);
    }
}
