/*
 * A trigger zone that crowns and revives enemies: any collider tagged "enemy" that enters it gets
 * PutOnCrown sent up its hierarchy and Revive sent to its own object. The sound helpers play
 * one-shot clips, and the volume and pitch follow the global settings every frame.
 */
using UnityEngine;

public class ArtifactTrigger : MonoBehaviour {

    private string GetTag;

    public AudioSource audioS;
    public AudioClip CrownSound;
    public AudioClip CoronationSound;
    public AudioClip CoronationErrorSound;

    private float rate;

    void Start () {
    }
    
    void Update () {

        if (rate > 0) {
            rate -= Time.deltaTime;
        }

        SetSoundVolume();
    }

    void OnTriggerEnter (Collider other) {
        GetTag = other.tag;
        if (GetTag == "enemy") {
            // SendMessageUpwards also reaches the collider's parents, so a handler on the enemy's
            // root object gets the call. DontRequireReceiver keeps a missing handler from raising
            // an error.
            other.SendMessageUpwards("PutOnCrown", 1f, SendMessageOptions.DontRequireReceiver);
            other.SendMessage("Revive", 2, SendMessageOptions.DontRequireReceiver);
        }
    }

    void PlaySoundCoronation() {
        // PlayOneShot plays over any clip already sounding on this source without cutting it off.
        audioS.PlayOneShot(CoronationSound);
    }

    void PlaySoundCoronationError() {
        audioS.PlayOneShot(CoronationErrorSound);
    }

    public void SetSoundVolume() {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        if (global.NoSoundOnStart <= 0) {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else {
            audioS.volume = 0f;
        }
    }
}
