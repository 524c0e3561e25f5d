/*
 * Shows a hint in the starting waves when the player reaches this point and the quest flags match
 * its Type. Distance is sampled twice a second. On a match, it zeroes every shared hint alpha,
 * sets its own alpha and the panel alpha to 6, spawns an icon and removes itself. Until its quest
 * flag holds, the point stays and keeps checking.
 */
using UnityEngine;

public class SpeechPoint : MonoBehaviour {

	private float TimerDistance;
	private Transform Player;
	private float DistanceToPlayer;
	private bool tumbler;
	public float ActivationDistance;
	public int Type;
	public Transform SpeechIconPoint;
	
	public GameObject SpeechIconPrefab;
	
	void Start()
	{
		tumbler = false;
		Player = GameObject.Find("Player").transform;
	}

	void Update()
	{
		//Если это стартовая локация
		if (global.WaveNumber == 0 || global.WaveNumber == 31)
		{
			
			TimerDistance -= Time.deltaTime;
			if (TimerDistance <= 0)
			{			
				// Between samples the last measured distance is reused, so a trigger can lag by up
				// to half a second.
				TimerDistance = 0.5f;
				DistanceToPlayer = Vector3.Distance(Player.transform.position, transform.position);
			}

			// The first Update measures distance before this test because TimerDistance starts at
			// zero.
			if (DistanceToPlayer < ActivationDistance && tumbler == false)
			{
				// Types 1 to 7 respond only while GobletInHand is true; any other Type skips this
				// block.
				if (global.GobletInHand == true)	//первый квест сфера чаши
				{
					if (Type == 1)
					{
						SetAlpha();
						global.SpeechAlpha1 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 2)
					{
						SetAlpha();
						global.SpeechAlpha2 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 3)
					{
						SetAlpha();
						global.SpeechAlpha3 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 4)
					{
						SetAlpha();
						global.SpeechAlpha4 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 5)
					{
						SetAlpha();
						global.SpeechAlpha5 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 6)
					{
						SetAlpha();
						global.SpeechAlpha6 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 7)
					{
						SetAlpha();
						global.SpeechAlpha7 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
				}//END первый квест сфера чаши				
				
				// Types 8 to 13 respond while GobletInLava is true, regardless of GobletInHand.
				if(global.GobletInLava==true)//второй квест сфера лава
				{
					if (Type == 8)
					{
						SetAlpha();
						global.SpeechAlpha8 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 9)
					{
						SetAlpha();
						global.SpeechAlpha9 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 10)
					{
						SetAlpha();
						global.SpeechAlpha10 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 11)
					{
						SetAlpha();
						global.SpeechAlpha11 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 12)
					{
						SetAlpha();
						global.SpeechAlpha12 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					if (Type == 13)
					{
						SetAlpha();
						global.SpeechAlpha13 = 6;
						global.SpeechPanelAlpha = 6;
						DestroyEx();
					}
					// Because this check is nested inside the lava check, types 14 to 16 stay
					// silent while GobletInLava is false, even if GobletFastInHand is true.
					if (global.GobletFastInHand == true)	//третий квест сфера в лоные страны огня
					{
						if (Type == 14)
						{
							SetAlpha();
							global.SpeechAlpha14 = 6;
							global.SpeechPanelAlpha = 6;
							DestroyEx();
						}
						if (Type == 15)
						{
							SetAlpha();
							global.SpeechAlpha15 = 6;
							global.SpeechPanelAlpha = 6;
							DestroyEx();
						}
						if (Type == 16)
						{
							SetAlpha();
							global.SpeechAlpha16 = 6;
							global.SpeechPanelAlpha = 6;
							DestroyEx();
						}
 					}//END третий квест сфера в лоные страны огня
				}//END второй квест сфера лава				
			}
			
		}//Если это стартовая локация
	}

    //Убрать все подсказки
	void SetAlpha()
	{
		// SetAlpha is called before the new value is written, so after a trigger only that one
		// hint alpha is nonzero.
		global.SpeechAlpha1 = 0;
		global.SpeechAlpha2 = 0;
		global.SpeechAlpha3 = 0;
		global.SpeechAlpha4 = 0;
		global.SpeechAlpha5 = 0;
		global.SpeechAlpha6 = 0;
		global.SpeechAlpha7 = 0;
		global.SpeechAlpha8 = 0;
		global.SpeechAlpha9 = 0;
		global.SpeechAlpha10 = 0;
		global.SpeechAlpha11 = 0;
		global.SpeechAlpha12 = 0;
		global.SpeechAlpha13 = 0;
		global.SpeechAlpha14 = 0;
		global.SpeechAlpha15 = 0;
		global.SpeechAlpha16 = 0;

	}
	
	
	//Удаляем текущий
	void DestroyEx()
	{
		// The icon spawns at SpeechIconPoint with no rotation, regardless of this object's
		// orientation.
		Instantiate(SpeechIconPrefab, SpeechIconPoint.transform.position,Quaternion.identity);
		

		// Destroy is deferred to the end of the frame, so the following line still runs.
		Destroy(gameObject);
		tumbler = true;
		
	}
}
