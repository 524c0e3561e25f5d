/*
 * A Show message turns the exit arrows on and starts a 60-second countdown. The arrows are turned
 * off again only on wave 31, during the final two seconds of that countdown.
 */
using UnityEngine;

public class ExitArrowsNavigation : MonoBehaviour
{
    public float ShowTimer;
    public bool OneShot;

    public GameObject ExitArrowsNavigationBasis;

    void Start()
    {
        ShowTimer = 0;

        ExitArrowsNavigationBasis.SetActive(false);
    }

    void Update()
    {
        if (ShowTimer > 0)
        {
            ShowTimer = ShowTimer - Time.deltaTime;
        }

        if (@global.WaveNumber == 31 && ShowTimer > 0 && ShowTimer < 2)
        {
            ExitArrowsNavigationBasis.SetActive(false);
        }
    }

    void Show()
    {
        ShowTimer = 60f;
        ExitArrowsNavigationBasis.SetActive(true);
    }
}
