/*
 * Works like the barrel version, but the "coin" window is set once in Start to a random 1 to 4
 * seconds. After that window ends the tag stays "Untagged".
 */
using UnityEngine;

public class BonusSetCoinTagForCow : MonoBehaviour
{

	public float Timer;
	private float TimerCoinTag;
	
	void Start()
	{
	
	TimerCoinTag = Random.Range(1f, 4f);

	}

	void Update()
	{

	if (Timer > 0) Timer -= Time.deltaTime;
	
	if (TimerCoinTag > 0) TimerCoinTag -= Time.deltaTime;
	
	// Timer starts at its Inspector value; if that is 0, the first frame checks the tag at once.
	if (Timer <= 0)
	{
	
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
}
