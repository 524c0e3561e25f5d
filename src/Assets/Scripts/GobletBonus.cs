/*
 * Polls the distance from this object to a scene object found as "PlayerDistancePoint" and, once
 * it falls under 3.1 units, rewards the player and removes itself. The reward adds a coin, spawns
 * an effect here and a goblet at another found point, messages the door object to open and the
 * exit-arrow object to show, and sets a message alpha. The first time ever, it also sets the
 * goblet and achievement flags and saves progress. Distance checks are throttled by a timer that
 * grows with range.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GobletBonus : MonoBehaviour
{
    private GameObject PlayerDistancePoint;
    public GameObject GO;

    private float ExitArrowsNavigationTimer;
    public GameObject ExitArrowsNavigation;
    public GameObject PSPrefab;
    public GameObject GobletPrefab;
    public GameObject GobletCreatePoint;

    float Distance;
    float DistanceTimer;
    bool Onetime;

    bool OneShotHide;

    GameObject Door45;
    void Start()
    {
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");

        GobletCreatePoint = GameObject.Find("GobletCreatePoint");
        // Distance starts at 9000 so Update cannot trigger the pickup before the first real
        // measurement.
        Distance = 9000;
        Door45 = GameObject.Find("Door45");
        ExitArrowsNavigation = GameObject.Find("ExitArrowsNavigation");
    }

    void Update()
    {
        DistanceToPlayer();
        if(Distance < 3.1f)
        {
            Onetime = true;
            global.Coins++;
            global.PlaySoundPickUpFigurines = true;
            Instantiate(PSPrefab, transform.position, transform.rotation);


            Instantiate(GobletPrefab, GobletCreatePoint.transform.position, GobletCreatePoint.transform.rotation);
            Door45.SendMessage("DoorOpen");
            ExitArrowsNavigation.SendMessage("Show");
            global.MessageExitArenaTextAlpha = 5.0f;

            // This flag guards only the save: later pickups still grant the coin and open the
            // door, but they don't save again.
            if (global.GobletReceived == false)
            {
                global.GobletReceived = true;
                global.Ach21 = true;
                Menu.SaveProgress();
            }
            // Destroying the object ends the per-frame polling, so the reward block runs once per
            // goblet object.
            Destroy(gameObject, 0f);

        }
    }

    /// <summary>
    /// Re-measures only after DistanceTimer drops below zero, then sets the next wait by range: 0.2
    /// s under 30 units, 0.5 s from 30 to 60, and 1 s at 60 or more. For example, at 45 units the
    /// next check comes half a second later. While health is zero or less, Distance is forced to
    /// 9000, which keeps the pickup from firing.
    /// </summary>
    void DistanceToPlayer()
    {
        if (global.Health > 0)
        {
            if (DistanceTimer >= 0)
            {
                DistanceTimer -= Time.deltaTime;
            }
            if (DistanceTimer < 0)
            {
                Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);
                if (Distance >= 0 && Distance < 30)
                {
                    DistanceTimer = 0.2f;
                }
                if (Distance >= 30 && Distance < 60)
                {
                    DistanceTimer = 0.5f;
                }
                if (Distance >= 60)
                {
                    DistanceTimer = 1;
                }

            }
        }
        else
        {
            Distance = 9000;
        }

    }

}
