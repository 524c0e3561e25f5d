/*
 * Once per second, sets this object's tag to "coin" or "Untagged". It uses "coin" only when no
 * coins exist (global.CoinsTotalCount is 0 or less) and TimerCoinTag, armed by SetTimerCoinTag, is
 * still running.
 */
using UnityEngine;

public class BarrelSetCoinTagForCow : MonoBehaviour
{

	public float Timer;
	public float TimerCoinTag;

	void Update()
	{

	if (Timer > 0) Timer -= Time.deltaTime;
	
	if (TimerCoinTag > 0) TimerCoinTag -= Time.deltaTime;
	
	if (Timer <= 0)
	{
	
	// The tag is re-checked only once per second, so a 1.5 to 3 s window shows "coin" for one to
	// three checks.
	Timer = 1;
	
	if (global.CoinsTotalCount > 0)
	{
	gameObject.tag = ("Untagged"); 
	return;
	}
	
	if (global.CoinsTotalCount <= 0)
	{
	
	if (TimerCoinTag > 0) 
	{
	gameObject.tag = ("coin");
	return;
	}
	
	if (TimerCoinTag <= 0) 
	{
	gameObject.tag = ("Untagged");
	return;
	}
	
	}

	}

	}
	
	public void SetTimerCoinTag()
	{
	
	TimerCoinTag = Random.Range(1.5f, 3f);
	
	}
	
}
