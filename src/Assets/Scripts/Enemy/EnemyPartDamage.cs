/*
 * Forwards damage that hits this part to the assigned Enemy, multiplied by DamageFactor, and can
 * also ask the enemy to play its weak-point sound.
 */
using UnityEngine;

public class EnemyPartDamage : MonoBehaviour
{
    public GameObject Enemy;

    public float DamageFactor = 1.0f;

    public bool PlayWeakSound = false;

    void Start ()
    {
        // A factor of 0 set in the inspector becomes 1 at start.
        if(DamageFactor == 0)
        {
            DamageFactor = 1.0f;
        }        
				
	}
		
	void Damage(int damage)
    {
        Enemy.SendMessage("Damage", damage * DamageFactor, SendMessageOptions.DontRequireReceiver);
        if(PlayWeakSound)
        {
            Enemy.SendMessage("PlaySoundDamageWeakPoint", 0, SendMessageOptions.DontRequireReceiver);
        }       
    }
}
