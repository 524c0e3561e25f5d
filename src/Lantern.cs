/*
 * Toggles the player's lantern with the flashlight key and fades its light. The strength is kept
 * in global.LanternIntensity. Turning the lantern on jumps it to 2.5, which then settles toward 1,
 * and turning it off drains it to zero. Nothing runs while the menu is open.
 */
using UnityEngine;

public class Lantern : MonoBehaviour
{
	public Light LanternLight;
	private float TimerEndSound;

	private void Start()
	{


	}
	private void Update()
	{
		if(global.Menu == false)
		{
		if(TimerEndSound > 0f)
		{
		TimerEndSound -= Time.deltaTime;	
		}

		if(Input.GetKeyDown(global.KeyFlashlight) && TimerEndSound <= 0f && global.Health > 0)
		{
			// A 0.3-second cooldown between toggles. The sound flags are left for another
			// component to play.
			TimerEndSound = 0.3f;
			
			if(global.LanternIsOn == false)
			{
				global.LanternIntensity = 2.5f;
			global.PlaySoundLanternOn = true;	
			}else{
			global.PlaySoundLanternOff = true;	
			}
			global.LanternIsOn = !global.LanternIsOn;
		}
		
		if(global.LanternIsOn == true)
		{
		if(global.LanternIntensity < 1f)
		{
		global.LanternIntensity += Time.deltaTime*5f;
		}
		if(global.LanternIntensity > 1f)
		{
		global.LanternIntensity -= Time.deltaTime*6f;
		}
		}else if(global.LanternIntensity > 0f)
		{
		global.LanternIntensity -= Time.deltaTime*6f;
		}
		// The light is hidden once the intensity reaches zero or health is gone.
		if(global.LanternIntensity > 0f && global.Health > 0)
		{
		LanternLight.intensity = global.LanternIntensity;
		LanternLight.enabled = true;
		}else{
		LanternLight.enabled = false;
			
		}
		}
	}
}
