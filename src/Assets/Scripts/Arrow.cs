/*
 * A marker that plays "start", then loops "rotate" while the player is farther than 6 units. When
 * the player comes within 6 units, or after 4 s, it cross-fades to "close", plays its sound once
 * and is destroyed 2 s later.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	private GameObject Player;
	private float Distance;
	private float DistanceTimer;

	public Animation _Animation;

	bool OneShot;
    public AudioSource audioS;
    public AudioClip ArrowSound;

    private float LifeTimer;

	void Awake () {
		_Animation.Play ("start");
	}

	void Start () {
		Player = GameObject.Find("Player");
        LifeTimer = 4f;
	}

	void Update () {

        SetSoundVolume();

		// Distance is no longer measured after closing, because the object is already on its way
		// out.
		if (OneShot == false) {
			DistanceToPlayer ();
		}

		// OneShot ensures the close animation, the sound and the timed Destroy happen only once.
		if (Distance < 6 || LifeTimer <= 0) {
			if (OneShot == false) {
				OneShot = true;
				_Animation.CrossFade ("close", 0.5f);
                audioS.PlayOneShot(ArrowSound);
				Destroy (gameObject, 2f);
			}
		} else {
			if (_Animation.isPlaying == false ) {
				_Animation.CrossFade ("rotate", 0.5f);
			}
		}

        if (LifeTimer > 0) {
            LifeTimer -= Time.deltaTime;
        }
	}

	void DistanceToPlayer() {
		if (DistanceTimer >= 0) {
			DistanceTimer -= Time.deltaTime;
		}
		if (DistanceTimer < 0) {
			// Requires the "Player" object found in Start. Checks are spaced 0.25, 0.5 or 1.5 s
			// apart as the player gets farther away.
			Distance = Vector3.Distance (transform.position, Player.transform.position);
			if (Distance >= 0 && Distance < 10) {
				DistanceTimer = 0.25f;
			}
			if (Distance >= 10 && Distance < 30) {
				DistanceTimer = 0.5f;
			}
			if (Distance >= 30) {
				DistanceTimer = 1.5f;
			}
		}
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
