/*
 * DoorOpen plays the attached animation on its first call; every later call is ignored.
 */
using UnityEngine;

public class DoorOpenAnimOnTimeline : MonoBehaviour
{
    public Animation _Animation;

    private bool OneShotAnim;

    void Start()
    {

    }

    void DoorOpen()
    {
        if (OneShotAnim == false)
        {
            OneShotAnim = true;
            _Animation.Play();
        }
    }
}
