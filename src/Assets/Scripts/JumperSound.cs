/*
 * Each method plays a single open, close or flap clip on audioS. They take no arguments, so
 * Animation events or SendMessage calls can invoke them.
 */
using UnityEngine;

public class JumperSound : MonoBehaviour
{
    public AudioSource audioS;
    public AudioClip JumperOpenSound;
    public AudioClip JumperCloseSound;
    public AudioClip JumperFlapSound;

    void JumperPlayOpenSound()
    {
        audioS.PlayOneShot(JumperOpenSound);
    }

    void JumperPlayCloseSound()
    {
        audioS.PlayOneShot(JumperCloseSound);
    }
    void JumperPlayFlapSound()
    {
        audioS.PlayOneShot(JumperFlapSound);
    }
}
