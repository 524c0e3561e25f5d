/*
 * When a coin-tagged collider enters this trigger, plays a sound and tells EnemyControl to add one
 * coin. It then spawns CoinForCowPrefab at the coin's position and rotation and destroys the coin.
 */
using UnityEngine;

public class EnemyCoinCollection : MonoBehaviour
{
    public AudioSource audioS;
    public AudioClip EnemyCoinSound;

    public GameObject CoinForCowPrefab;
    public GameObject EnemyControl;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "coin")
        {
            audioS.PlayOneShot(EnemyCoinSound);

            EnemyControl.SendMessage("CoinPlus", 1d);

            Instantiate(CoinForCowPrefab, other.gameObject.transform.position, other.gameObject.transform.rotation);
            Destroy(other.gameObject);
        }
    }
}
