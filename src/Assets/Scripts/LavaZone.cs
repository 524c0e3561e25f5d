/*
 * A lava trigger that reacts by tag. The player, unless in god mode, raises a bathing counter and
 * sets an achievement flag, and coins and slow-mo jars are destroyed with a small fire effect.
 * Bullets, metal, enemies and barrels get an InLava message and a larger effect, but this script
 * does not destroy them.
 */
using UnityEngine;

public class LavaZone : MonoBehaviour
{
    private string GetTag;
    public GameObject FireInLavaMiniOneShotParticleSystemPrefab;
    public GameObject FireInLavaOneShotParticleSystemPrefab;

    void OnTriggerEnter(Collider other)
    {
        GetTag = other.tag;
        if (other.tag == "Player" && global.GodMode == false)
        {
            global.PlayerLavaBathingCounts += 1;
            global.Ach2 = true;
        }

        if (other.tag == "coin" || GetTag == "slowmojar")
        {
            Instantiate(FireInLavaMiniOneShotParticleSystemPrefab, other.transform.position, Quaternion.identity);
            Destroy(other.gameObject, 0f);
        }

        if (GetTag == "bullet" || GetTag == "metal" || GetTag == "dynamic_metal" || GetTag == "enemy" || GetTag == "barrel")
        {
            // GrenadeFly.InLava reacts only once, so repeated entries still spawn the effect but
            // don't trigger the grenade again.
            other.SendMessage("InLava", SendMessageOptions.DontRequireReceiver);

            Instantiate(FireInLavaOneShotParticleSystemPrefab, other.transform.position, Quaternion.identity);
        }
    }
}
