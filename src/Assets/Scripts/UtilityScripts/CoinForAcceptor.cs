/*
 * Flies a spawned coin into an acceptor along three waypoints and credits global.CollectedCoins
 * when it reaches the first one. Start finds the main acceptor's points by name, and if a mini
 * acceptor's first point lies within 10 units it switches to that mini's points and records which
 * one in CoinAcceptorSelect. Update then walks MoveStep through 0, 1 and 2, moving toward Point1,
 * Point2 and Point3 in turn, and destroys the coin half a second after the last point. Distance to
 * the current target is refreshed at most every 0.1 seconds.
 */
using UnityEngine;

public class CoinForAcceptor : MonoBehaviour
{
    public GameObject CoinAcceptor;
    public GameObject CoinAcceptorPoint1;
    public GameObject CoinAcceptorPoint2;
    public GameObject CoinAcceptorPoint3;

    public GameObject CoinAcceptorMini1Point1;
    public GameObject CoinAcceptorMini1Point2;
    public GameObject CoinAcceptorMini1Point3;

    public GameObject CoinAcceptorMini2Point1;
    public GameObject CoinAcceptorMini2Point2;
    public GameObject CoinAcceptorMini2Point3;

    public GameObject CoinAcceptorMini3Point1;
    public GameObject CoinAcceptorMini3Point2;
    public GameObject CoinAcceptorMini3Point3;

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

    public int CoinAcceptorSelect; // 0 - стандартный; 1 - CoinAcceptorMini1; 2 - CoinAcceptorMini2; 3 - CoinAcceptorMini3;

    void Start()
    {
        // Without CoinAcceptorPoint1 in the scene nothing is assigned, and the null check in
        // Update keeps the coin inert.
        if (GameObject.Find("CoinAcceptorPoint1") != null)
        {
            CoinAcceptor = GameObject.Find("CoinAcceptor");
            CoinAcceptorPoint1 = GameObject.Find("CoinAcceptorPoint1");
            CoinAcceptorPoint2 = GameObject.Find("CoinAcceptorPoint2");
            CoinAcceptorPoint3 = GameObject.Find("CoinAcceptorPoint3");

            CoinAcceptorMini1Point1 = GameObject.Find("CoinAcceptorMini1Point1");
            CoinAcceptorMini1Point2 = GameObject.Find("CoinAcceptorMini1Point2");
            CoinAcceptorMini1Point3 = GameObject.Find("CoinAcceptorMini1Point3");

            CoinAcceptorMini2Point1 = GameObject.Find("CoinAcceptorMini2Point1");
            CoinAcceptorMini2Point2 = GameObject.Find("CoinAcceptorMini2Point2");
            CoinAcceptorMini2Point3 = GameObject.Find("CoinAcceptorMini2Point3");

            CoinAcceptorMini3Point1 = GameObject.Find("CoinAcceptorMini3Point1");
            CoinAcceptorMini3Point2 = GameObject.Find("CoinAcceptorMini3Point2");
            CoinAcceptorMini3Point3 = GameObject.Find("CoinAcceptorMini3Point3");


            Point1 = CoinAcceptorPoint1;
            Point2 = CoinAcceptorPoint2;
            Point3 = CoinAcceptorPoint3;

            // The checks run 1, 2, 3 in order, so if several minis are within 10 units the last
            // match wins.
            CoinAcceptorSelect = 0;

            if (CoinAcceptorMini1Point1 != null)
            {
                if (Vector3.Distance(transform.position, CoinAcceptorMini1Point1.transform.position) < 10)
                {
                    CoinAcceptorSelect = 1;

                    Point1 = CoinAcceptorMini1Point1;
                    Point2 = CoinAcceptorMini1Point2;
                    Point3 = CoinAcceptorMini1Point3;

                    print("1");
                }
            }

            if (CoinAcceptorMini2Point1 != null)
            {
                if (Vector3.Distance(transform.position, CoinAcceptorMini2Point1.transform.position) < 10)
                {
                    CoinAcceptorSelect = 2;

                    Point1 = CoinAcceptorMini2Point1;
                    Point2 = CoinAcceptorMini2Point2;
                    Point3 = CoinAcceptorMini2Point3;

                    print("2");
                }
            }

            if (CoinAcceptorMini3Point1 != null)
            {
                if (Vector3.Distance(transform.position, CoinAcceptorMini3Point1.transform.position) < 10)
                {
                    CoinAcceptorSelect = 3;

                    Point1 = CoinAcceptorMini3Point1;
                    Point2 = CoinAcceptorMini3Point2;
                    Point3 = CoinAcceptorMini3Point3;

                    print("3");
                }
            }
        }
    }

    void Update()
    {
        // The steps are separate ifs, not else-ifs, so when one step completes the next also runs
        // in that same frame.
        if (CoinAcceptorPoint1 != null)
        {
            SetSoundVolume();

            if (MoveStep == 0)
            {
                DistanceToPoint(Point1);

                // 20 units per second toward the slot entry; the later legs use 6.
                this.transform.position = Vector3.MoveTowards(transform.position, Point1.transform.position, Time.deltaTime * 20);

                if (Distance <= 0.1f)
                {
                    MoveStep = 1;
                    global.CoinImageScale = 1.5f;
                    audioS.PlayOneShot(DroppingCoinSound);
                    // Only coins bound for the main acceptor (CoinAcceptorSelect 0) are credited;
                    // mini-acceptor coins were already counted by CoinAcceptorMini when taken from
                    // the purse.
                    CoinPlus();

                    // Zeroing DistanceTimer forces DistanceToPoint to measure against the new
                    // target at once; otherwise the stale distance, already under 0.1, would end
                    // the next leg immediately.
                    DistanceTimer = 0;
                }

                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Point1.transform.rotation, Time.deltaTime * 550);
            }
            if (MoveStep == 1)
            {
                DistanceToPoint(Point2);

                transform.position = Vector3.MoveTowards(transform.position, Point2.transform.position, Time.deltaTime * 6);

                if (Distance <= 0.1f)
                {
                    MoveStep = 2;

                    DistanceTimer = 0;
                }

                this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Point1.transform.rotation, Time.deltaTime * 950);
            }
            if (MoveStep == 2)
            {
                DistanceToPoint(Point3);

                transform.position = Vector3.MoveTowards(transform.position, Point3.transform.position, Time.deltaTime * 6);

                if (Distance <= 0.1f)
                {
                    MoveStep = 3;

                    // MoveStep 3 matches no step, so the coin stops moving and is removed 0.5 s
                    // later.
                    Destroy(gameObject, 0.5f);
                }
            }
        }
    }


    void CoinPlus()
    {
        if (CoinAcceptorSelect == 0)
        {
            global.CollectedCoins = global.CollectedCoins + 1;
            // DontRequireReceiver means no error if CoinAcceptor lacks CoinCountChange; in
            // CoinAcceptor that method arms the save timer.
            CoinAcceptor.SendMessage("CoinCountChange", SendMessageOptions.DontRequireReceiver);
        }
    }


    private void DistanceToPoint(GameObject Point)
    {
        // Between refreshes Distance keeps its last value, so a coin at 20 units per second can
        // move about 2 units before arrival is noticed; MoveTowards stops it exactly on the point,
        // so it still arrives.
        if (DistanceTimer >= 0)
        {
            DistanceTimer = DistanceTimer - Time.deltaTime;
        }

        if (DistanceTimer < 0)
        {
            Distance = Vector3.Distance(this.transform.position, Point.transform.position);
            DistanceTimer = 0.1f;
        }
    }


    public void SetSoundVolume()
    {
        // Pitch and volume follow the same shared audio settings as the acceptors.
        audioS.pitch = global.timeScaleG * global.timeScaleF;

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
