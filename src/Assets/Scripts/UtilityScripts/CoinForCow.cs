/*
 * Moves a coin along the three CowCoinAcceptorPoint waypoints found by name at Start, then
 * destroys it. It reaches Point1 at 30 units per second, attaches to it as a child and plays the
 * drop sound, then slides to Point2 at 3 and Point3 at 2. Arrival tolerance is 0.3 units, and
 * distance is refreshed every 0.05 seconds. Without a Point1 in the scene the coin is destroyed at
 * once.
 */
using UnityEngine;

public class CoinForCow : MonoBehaviour
{
    public GameObject GO;
    public GameObject CowCoinAcceptorPoint1;
    public GameObject CowCoinAcceptorPoint2;
    public GameObject CowCoinAcceptorPoint3;

    public GameObject Point1;
    public GameObject Point2;
    public GameObject Point3;

    public int MoveStep;
    private bool MoveStep1;
    private bool MoveStep2;
    private bool MoveStep3;
    private bool MoveStep4;
    private float Distance;
    private float DistanceTimer;

    public AudioSource audioS;
    public AudioClip DroppingCoinSound;

    public int CowCoinAcceptorSelect;

    public float DeletionTime;

    void Start()
    {
        CowCoinAcceptorPoint1 = GameObject.Find("CowCoinAcceptorPoint1");
        CowCoinAcceptorPoint2 = GameObject.Find("CowCoinAcceptorPoint2");
        CowCoinAcceptorPoint3 = GameObject.Find("CowCoinAcceptorPoint3");

        Point1 = CowCoinAcceptorPoint1;
        Point2 = CowCoinAcceptorPoint2;
        Point3 = CowCoinAcceptorPoint3;

        DeletionTime = 60;

        CowCoinAcceptorSelect = 0;
    }

    void Update()
    {
        SetSoundVolume();

        if (Point1 != null)
        {
            if (MoveStep == 0)
            {
                DistanceToPoint(Point1);

                this.transform.position = Vector3.MoveTowards(transform.position, Point1.transform.position, Time.deltaTime * 30);

                if (Distance <= 0.3f)
                {
                    MoveStep = 1;
                    // Parenting to Point1 makes the coin follow that point if it moves;
                    // MoveTowards still works in world space.
                    this.transform.parent = Point1.transform;
                    audioS.PlayOneShot(DroppingCoinSound);

                    // Forces a fresh measurement toward Point2 on the next call, so the old
                    // distance to Point1 can't end the next leg early.
                    DistanceTimer = 0;
                }

                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Point1.transform.rotation, Time.deltaTime * 500);
            }
            if (MoveStep == 1)
            {
                DistanceToPoint(Point2);

                transform.position = Vector3.MoveTowards(transform.position, Point2.transform.position, Time.deltaTime * 3);

                if (Distance <= 0.3f)
                {
                    MoveStep = 2;

                    DistanceTimer = 0;
                }

                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Point1.transform.rotation, Time.deltaTime * 650);
            }
            if (MoveStep == 2)
            {
                DistanceToPoint(Point3);

                transform.position = Vector3.MoveTowards(transform.position, Point3.transform.position, Time.deltaTime * 2);

                // No coin count changes here; reaching Point3 only removes the coin.
                if (Distance <= 0.3f)
                {
                    MoveStep = 3;

                    Destroy(gameObject);
                }
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void DistanceToPoint(GameObject Point)
    {
        if (DistanceTimer >= 0)
        {
            DistanceTimer = DistanceTimer - Time.deltaTime;
        }

        if (DistanceTimer < 0)
        {
            Distance = Vector3.Distance(this.transform.position, Point.transform.position);
            DistanceTimer = 0.05f;
        }
    }


    public void SetSoundVolume()
    {
        // Pitch includes timeScaleWeapon as well as the two game speed factors.
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        if (global.NoSoundOnStart <= 0)
        {
            audioS.volume = (global.GeneralVolume * 0.05f);
        }
        else
        {
            audioS.volume = 0;
        }
    }
}
