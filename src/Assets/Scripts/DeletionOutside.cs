/*
 * Destroys its object once it drops below y -200 or was last measured more than 560 units from the
 * object named Player.
 */
using UnityEngine;

public class DeletionOutside : MonoBehaviour
{
    GameObject Player;
    float Distance;
    float DistanceTimer;
    void Start()
    {
        Distance = 0;
        Player = GameObject.Find("Player");
    }

    void Update()
    {
        DeletionOutsideLevel();
        DistanceToPlayer();
    }
    void DeletionOutsideLevel() //отлавливает выход за пределы вулка
    {
        if (transform.position.y < -200 || Distance > 560)
        {
            Destroy(this.gameObject);
        }
    }
    void DistanceToPlayer()
    {
        if (DistanceTimer >= 0) { DistanceTimer -= Time.deltaTime; }
        // Distance is remeasured about every 3.1 s. The timer starts at 0, so the first
        // measurement happens on the first frame, and until then the distance is 0 and never
        // triggers deletion.
        if (DistanceTimer < 0)
        {
            DistanceTimer = 3.10f;
            Distance = Vector3.Distance(transform.position, Player.transform.position);
        }
    }
}
