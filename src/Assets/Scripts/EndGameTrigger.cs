/*
 * When the player enters, sets BlackPanelFadeAlpha to 2, raises OpenThanksForPlaying and Menu, and
 * clears GameStarted.
 */
using UnityEngine;

public class EndGameTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            global.BlackPanelFadeAlpha = 2f;
            global.OpenThanksForPlaying = true;
            global.GameStarted = false;
            global.Menu = true;
        }
    }
}
