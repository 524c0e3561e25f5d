/*
 * Spawns a barrel, box or puzzle box at a fixed point, restarting the dispenser animation before
 * each one. At Start its own collider is made nearly frictionless, and its audio follows the
 * shared volume and time scales.
 */
using UnityEngine;
using TMPro;

public class BarrelDispenser : MonoBehaviour
{
    public TextMeshPro TimeText;
    public float TimeDropMinimum;
    public int TimerDropTemp;
    public float StopTimeDrop;
    public float TimeDropCoin;
    public Animation _Animation;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;
    public GameObject CoinPrefab;
    public AudioSource audioS;
    public AudioClip LampSound;
    public GameObject BarrelPrefab;
	public GameObject BoxPrefab;
	public GameObject GobletPrefab;
	public GameObject PuzzleBoxPrefab;
	public GameObject ParticleSystemPrefab;
    public GameObject Temp;
    public int RandomAmmo;
    public bool done;

	private float dynFriction;
	private float statFriction;
	Collider coll; 
    void Start()
    {
        TimeDropMinimum = 16;
		coll = GetComponent<Collider>();
		// Collider.material returns this collider's own copy, so lowering both friction values to
		// 0.01 affects only this object.
		coll.material.dynamicFriction = 0.01f;
		coll.material.staticFriction = 0.01f;
    }

    // Update is called once per frame
    void Update()
    {
        SetSoundVolume();

        // Counts down from 16, then cycles back to 4 each time it runs out.
        if (TimeDropMinimum > 0)
        {
            TimeDropMinimum -= 1*Time.deltaTime;
        }
        else
        {
            TimeDropMinimum = 4;
        }
    }
    void DropBarrel()
    {
        _Animation.Stop();
        _Animation.Play();
        // Spawned with the spawn point's rotation and no applied force. The box and puzzle box are
        // spawned the same way.
        Temp = Instantiate(BarrelPrefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
    }
	void DropBox()
	{
		_Animation.Stop();
		_Animation.Play();
		Temp = Instantiate(BoxPrefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
	}
	void DropPuzzleBox()
	{
		_Animation.Stop();
		_Animation.Play();
		Temp = Instantiate(PuzzleBoxPrefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
	}

    void PlaySoundLamp()
    {
        audioS.PlayOneShot(LampSound);
    }

    public void SetSoundVolume()
    {

        audioS.pitch = (@global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon);

        // Silent while NoSoundOnStart is above zero, otherwise 5% of GeneralVolume.
        if (@global.NoSoundOnStart <= 0)
        { 
            audioS.volume = @global.GeneralVolume * 0.05f;

        }
        else { audioS.volume = 0; }
    }
}
