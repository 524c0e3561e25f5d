/*
 * Opens a manhole once the shared coin count reaches NeedCollectedCoins, playing "open" a single
 * time and spawning one arrow at ArrowPoint after a random pause. Every frame it also keeps the
 * audio pitch and volume in step with the shared settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManholeScript : MonoBehaviour
{
    [SerializeField]public AudioSource audioS;
    [SerializeField]public AudioClip ManholeOpenSound;
    [SerializeField]public AudioClip ManholeCloseSound;
    [SerializeField]public Transform ArrowPoint;
    public Animation _Animation;
    public float TimerOpen;
    private bool OneShotAnim;
    private bool OneTimeSpawnArrow;
    [SerializeField] public GameObject ArrowPrefab;
    [SerializeField] public int NeedCollectedCoins;
    // Start is called before the first frame update
    void Start()
    {
        _Animation["open"].speed = 0.6f;
        _Animation["close"].speed = 1.1f;
        // Opening is blocked until this counts down, so the manhole stays shut for the first
        // second even if enough coins are already collected.
        TimerOpen = 1;
    }

    // Update is called once per frame
    void Update()
    {
        SetSoundVolume();
        if (TimerOpen > 0){
            TimerOpen -= Time.deltaTime;
        }
        if (global.CollectedCoins >= NeedCollectedCoins)
            ManholeAnimationOpen();
    }

    void ManholePlayOpenSound(){
        audioS.PlayOneShot(ManholeOpenSound);
    }
    void ManholePlayCloseSound(){
        audioS.PlayOneShot(ManholeCloseSound);
    }

    void ManholeAnimationOpen(){
        // OneShotAnim latches after the first play, so the open animation does not restart while
        // the coin condition stays true.
        if ((TimerOpen <= 0) && (OneShotAnim == false)){
            if (OneTimeSpawnArrow == false){
                OneTimeSpawnArrow = true;
                StartCoroutine(SpawnArrow(Random.Range(1.0f, 1.5f), ArrowPoint));
            }
            _Animation.Play("open");
            OneShotAnim = true;
        }
    }

    public void SetSoundVolume() {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        if (global.NoSoundOnStart > 0) {
            audioS.volume = 0;
        } else {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
    }

    private IEnumerator SpawnArrow(float pause, Transform SpawnerPoint)  
{
    yield return new WaitForSeconds(pause);
    Instantiate(ArrowPrefab, SpawnerPoint.position, SpawnerPoint.rotation);
}
}
