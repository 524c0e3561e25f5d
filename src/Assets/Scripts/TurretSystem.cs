/*
 * Sets the turret and coin acceptor open and close clips to half speed at start, and SetAmmo plays
 * the turret's open clip.
 */
using UnityEngine;

public class TurretSystem : MonoBehaviour
{
	public Animation TurretAnimation;
	public Animation CoinAcceptorMiniAnimation;


	void Start () 
	{

		// At speed 0.5 a clip takes twice its authored length.
		TurretAnimation["open"].speed = 0.5f;
		TurretAnimation["close"].speed = 0.5f;		
		CoinAcceptorMiniAnimation["open"].speed = 0.5f;
		CoinAcceptorMiniAnimation["close"].speed = 0.5f;
		
	}
	
	void Update ()
	{ 


	}

	// монетоприёмник (CoinAcceptorMini) заполнен: турель открывается
	void SetAmmo ()
	{
		TurretAnimation.Play("open");
	}
}
