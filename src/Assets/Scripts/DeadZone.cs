/*
 * Trigger volume that sorts whatever enters it by tag. It hurts the player, removes coins and
 * slow-motion jars, and sends lethal damage to metal, enemy and barrel objects.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
    private string GetTag;

    private void OnTriggerEnter(Collider other)
    {
        GetTag = other.tag;

        // The player loses 100 Health on each entry, but only while Health is above zero and god
        // mode is off.
        if(@global.Health> 0 && other.tag == "Player" && (@global.GodMode==false))
        {
            @global.Health -= 100;
            @global.InitializationDamage = true;//метка для сигнала урона в интерфейсе 
            @global.PlayPlayerDamageSound = true;
        }
        if(other.tag == "coin" || GetTag == "slowmojar")
        {
            Destroy(other.gameObject,0.00f);
        }  
        if(GetTag == "dynamic_metal" || GetTag == "enemy" || GetTag == "barrel")
        {
            // A very large damage value is sent so the receiver is destroyed, and an object
            // without a Damage handler is not an error.
            other.SendMessage("Damage",1000000, SendMessageOptions.DontRequireReceiver);
        }
    }
}
