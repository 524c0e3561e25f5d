/*
 * Plays one of five assigned clips through a shared AudioSource from five public methods, and
 * switches on an Animator from another; nothing in this class calls them, so they run only when
 * invoked from outside.
 */
using UnityEngine;

public class DevButtonSoundEvent : MonoBehaviour
{
    [SerializeField]public AudioSource audioS;
    [SerializeField]public AudioClip HaHaSound1;
    [SerializeField]public AudioClip HaHaSound2;
    [SerializeField]public AudioClip HaHaSound3;
    [SerializeField]public AudioClip HaHaSound4;
    [SerializeField]public AudioClip HaHaSound5;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AnimOn(){
        anim.enabled = true;
    }

    /// <summary>
    /// PlayOneShot lets these clips overlap on the one source instead of cutting each other off.
    /// </summary>
    public void aPlaySoundHaHa1(){
        audioS.PlayOneShot(HaHaSound1);
    }
    public void aPlaySoundHaHa2(){
        audioS.PlayOneShot(HaHaSound2);
    }
    public void aPlaySoundHaHa3(){
        audioS.PlayOneShot(HaHaSound3);
    }
    public void aPlaySoundHaHa4(){
        audioS.PlayOneShot(HaHaSound4);
    }
    public void aPlaySoundHaHa5(){
        audioS.PlayOneShot(HaHaSound5);
    }
}
