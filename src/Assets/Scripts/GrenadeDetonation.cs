/*
 * A trigger that tells "dynamic_metal" objects to run GrenadeDetonation and hits "barrel" objects
 * with 5000 damage. Receivers without those methods are silently skipped.
 */
using UnityEngine;

public class GrenadeDetonation : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "dynamic_metal")
        {
            other.SendMessage("GrenadeDetonation", 1, SendMessageOptions.DontRequireReceiver);
        }

        if (other.tag == "barrel")
        {
            other.SendMessage("Damage", 5000, SendMessageOptions.DontRequireReceiver);        
        }
    }

}
