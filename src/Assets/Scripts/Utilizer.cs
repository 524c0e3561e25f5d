/*
 * Runs a utilizer's periodic open-and-close cycle and a four-lamp countdown panel. Update ties its
 * three audio sources' pitch and volume to global settings and advances TimerOpen. When TimerOpen
 * reaches UtilizerTimerOpen, Update plays OpenAndClose and resets TimerOpen to zero, then lights
 * lamps by where TimerOpen lies. Each lamp beeps once when it lights, and the beep flags are
 * cleared between 3 and 5 s so the next cycle beeps again.
 */
using UnityEngine;

public class Utilizer : MonoBehaviour
{
	public Animation _Animation;
	public AudioSource audioS;
	public AudioClip OpenSound;
	public AudioClip CloseSound;
	public AudioClip BeepSound1;
	public AudioClip BeepSound2;
	public AudioSource audioS2;
	public AudioSource audioSUtilizerPanel;
	public float AudioLoopVolume;
	public float TimerOpen;
	public float UtilizerTimerOpen;
	public Renderer UtilizerPanelLamp1;
	public Renderer UtilizerPanelLamp2;
	public Renderer UtilizerPanelLamp3;
	public Renderer UtilizerPanelLamp4;
	public bool OneShotSound1;
	public bool OneShotSound2;
	public bool OneShotSound3;
	public bool OneShotSound4;
	private void Start()
	{
		// Speed 0.4 runs the clip at 40% rate, so it lasts 2.5 times its authored length.
		this._Animation["OpenAndClose"].speed = 0.4f;
		this.audioSUtilizerPanel = GameObject.Find ("UtilizerPanel").GetComponent<AudioSource> ();
		this.UtilizerPanelLamp1 = GameObject.Find ("UtilizerPanelLamp1").GetComponent<Renderer> ();
		this.UtilizerPanelLamp2 = GameObject.Find ("UtilizerPanelLamp2").GetComponent<Renderer> ();
		this.UtilizerPanelLamp3 = GameObject.Find ("UtilizerPanelLamp3").GetComponent<Renderer> ();
		this.UtilizerPanelLamp4 = GameObject.Find ("UtilizerPanelLamp4").GetComponent<Renderer> ();
		// Starting at 8 means the first opening comes UtilizerTimerOpen minus 8 seconds after
		// start, e.g. 7 s when it is 15.
		this.TimerOpen = 8f;
	}
	private void Update()
	{
		this.SetSoundVolume();
		this.SetSoundVolume2();
		this.SetSoundVolumeUtilizerPanel();

		if (this.TimerOpen < this.UtilizerTimerOpen) 
			{
			this.TimerOpen += Time.deltaTime;
			}
		if (this.TimerOpen >= this.UtilizerTimerOpen)
		{
			this.TimerOpen = 0f;
			this._Animation.Play("OpenAndClose");
		}
		// All lamps are switched off first each frame, so only those whose condition holds below
		// end up lit.
		this.UtilizerPanelLamp1.enabled = false;
		this.UtilizerPanelLamp2.enabled = false;
		this.UtilizerPanelLamp3.enabled = false;
		this.UtilizerPanelLamp4.enabled = false;

		// With UtilizerTimerOpen at 15, lamps 1 to 3 light at 9.5, 11.5 and 13.5 s and stay lit
		// through the reset until 3 s, while lamp 4 is lit only from 1.5 to 3 s.
		if (TimerOpen >= 9.5f || TimerOpen < 3f) 
			{
				UtilizerPanelLamp1.enabled = true;
				if (this.OneShotSound1 == false) 
				{
					this.OneShotSound1 = true;
					this.audioSUtilizerPanel.PlayOneShot(BeepSound1);
				}
			}
		if (TimerOpen >= 11.5f || TimerOpen < 3f) 
			{
				UtilizerPanelLamp2.enabled = true;
				if (this.OneShotSound2 == false) 
				{
					this.OneShotSound2 = true;
					this.audioSUtilizerPanel.PlayOneShot(BeepSound1);
				}
			}
		if (TimerOpen >= 13.5f || TimerOpen < 3f) 
			{
				UtilizerPanelLamp3.enabled = true;
				if (this.OneShotSound3 == false) 
				{
					this.OneShotSound3 = true;
					this.audioSUtilizerPanel.PlayOneShot(BeepSound1);
				}
			}
		if (TimerOpen > 1.5f && TimerOpen < 3f) 
			{
				UtilizerPanelLamp4.enabled = true;
				if (this.OneShotSound4 == false) 
				{
					this.OneShotSound4 = true;
					this.audioSUtilizerPanel.PlayOneShot(BeepSound1);
					this.audioSUtilizerPanel.PlayOneShot(BeepSound2);
				}
			}
		// The flags are cleared here, when every lamp is dark, so each lamp beeps again when it
		// relights in the next cycle.
		if (TimerOpen > 3f && TimerOpen < 5f) 
			{
				this.OneShotSound1 = false;
				this.OneShotSound2 = false;
				this.OneShotSound3 = false;
				this.OneShotSound4 = false;
			}
	
	}
	private void Damage(int damage)
	{
	}
	private void ResetTimer()
	{

	}
	private void PlaySoundOpen()
	{
		this.audioS.PlayOneShot(this.OpenSound);
		
	}
	private void PlaySoundClose()
	{
		this.audioS.PlayOneShot(this.CloseSound);
		
	}
	public void SetSoundVolume()
	{
		// Pitch is the product of the three global time scales, so sounds slow with the game.
		// Volume is GeneralVolume times 0.05, e.g. 10 gives 0.5, and it is zero while
		// NoSoundOnStart is positive.
		this.audioS.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
		if (@global.NoSoundOnStart <= 0f)
		{
			this.audioS.volume = ( @global.GeneralVolume * 0.05f);
		}
		else
		{
			this.audioS.volume = 0f;
		}
	}
	public void SetSoundVolume2()
	{
		this.audioS2.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
		if (@global.NoSoundOnStart <= 0f)
		{
			this.audioS2.volume = ( @global.GeneralVolume * 0.05f);
		}
		else
		{
			this.audioS2.volume = 0f;
		}
	}
	public void SetSoundVolumeUtilizerPanel()
	{
		this.audioSUtilizerPanel.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
		if (@global.NoSoundOnStart <= 0f)
		{
			this.audioSUtilizerPanel.volume = ( @global.GeneralVolume * 0.05f);
		}
		else
		{
			this.audioSUtilizerPanel.volume = 0f;
		}
	}
}
