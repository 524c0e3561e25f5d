/*
 * Passes a Repair message and its amount on to the assigned Enemy object.
 */
using UnityEngine;

public class EnemyCenterRepair : MonoBehaviour
{
    public GameObject Enemy;

    void Repair(int repair)
    {
        Enemy.SendMessage("Repair", repair, SendMessageOptions.DontRequireReceiver);
    }   
}
