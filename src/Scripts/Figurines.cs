/*
 * Collectible figurine. Once the player comes within 3.1 units, it adds a coin, sets its numbered
 * found flag in the shared global state, saves and reloads figurine data through Menu, and
 * destroys itself. On its first Update it deactivates GO if the flag for its FigurinesNumber is
 * already set, so a figurine that was collected earlier stays hidden. Distance to the player is
 * resampled on a timer whose interval grows with range. Every Update compares the last sample
 * against the pickup radius.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class Figurines : MonoBehaviour
{
	private GameObject PlayerDistancePoint;
	public GameObject GO;

	public GameObject Enemy0DiamondRenderer;
	public GameObject Enemy1DiamondRenderer;
	public GameObject Enemy2DiamondRenderer;
	public GameObject Enemy3DiamondRenderer;
	public GameObject Enemy4DiamondRenderer;
	public GameObject Enemy5DiamondRenderer;
	public GameObject Enemy6DiamondRenderer;
	public GameObject Enemy7DiamondRenderer;
	public GameObject Enemy8DiamondRenderer;
	public GameObject Enemy9DiamondRenderer;
	public GameObject Enemy10DiamondRenderer;
	public GameObject Enemy11DiamondRenderer;
	public GameObject Enemy12DiamondRenderer;
	public GameObject Enemy13DiamondRenderer;
	public GameObject Enemy14DiamondRenderer;
	public GameObject Enemy15DiamondRenderer;

	/// <summary>
	/// Index from 0 to 15 that picks which global found flag this figurine reads and writes. Any
	/// other value still pays a coin on pickup but checks and sets no flag.
	/// </summary>
	public int FigurinesNumber;
	public Light BonusLight;
	public GameObject PSPrefab;
	/// <summary>
	/// Last measured distance to PlayerDistancePoint. The value 9000 means no valid reading and
	/// lies far outside the pickup radius.
	/// </summary>
	private float Distance;
	/// <summary>
	/// Seconds until the next distance sample. It starts at 0, so the first Update measures at
	/// once.
	/// </summary>
	private float DistanceTimer;
	private bool Onetime;
	void Start ()
	{
		PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
		// Starting far away prevents a pickup before the first real measurement.
		Distance = 9000;
	}
	private bool OneShotHide;
	// Update is called once per frame
	void Update () 
	{
		DistanceToPlayer();

		// Runs once, on the first Update rather than in Start.
		if (!OneShotHide)
		{
			OneShotHide = true;

			if (FigurinesNumber == 0  && global.Figurines0WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 1  && global.Figurines1WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 2  && global.Figurines2WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 3  && global.Figurines3WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 4  && global.Figurines4WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 5  && global.Figurines5WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 6  && global.Figurines6WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 7  && global.Figurines7WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 8  && global.Figurines8WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 9  && global.Figurines9WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 10  && global.Figurines10WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 11  && global.Figurines11WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 12  && global.Figurines12WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 13  && global.Figurines13WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 14  && global.Figurines14WasFound)
			{
				GO.SetActive(false);
			}

			if (FigurinesNumber == 15  && global.Figurines15WasFound)
			{
				GO.SetActive(false);
			}
		}
		// Uses the possibly stale sample from DistanceToPlayer. For example, a reading of 2.9
		// triggers the pickup on this frame.
		if (Distance <3.1f)
		{
			Onetime = true;
			global.Coins++;
			global.PlaySoundPickUpFigurines = true;
			Instantiate(PSPrefab,transform.position,transform.rotation);

			if (FigurinesNumber == 0)
			{
				global.Figurines0WasFound = true;
			}

			if (FigurinesNumber == 1)
			{
				global.Figurines1WasFound = true;
			}

			if (FigurinesNumber == 2)
			{
				global.Figurines2WasFound = true;
			}

			if (FigurinesNumber == 3)
			{
				global.Figurines3WasFound = true;
			}

			if (FigurinesNumber == 4)
			{
				global.Figurines4WasFound = true;
			}

			if (FigurinesNumber == 5)
			{
				global.Figurines5WasFound = true;
			}

			if (FigurinesNumber == 6)
			{
				global.Figurines6WasFound = true;
			}

			if (FigurinesNumber == 7)
			{
				global.Figurines7WasFound = true;
			}

			if (FigurinesNumber == 8)
			{
				global.Figurines8WasFound = true;
			}

			if (FigurinesNumber == 9)
			{
				global.Figurines9WasFound = true;
			}

			if (FigurinesNumber == 10)
			{
				global.Figurines10WasFound = true;
			}

			if (FigurinesNumber == 11)
			{
				global.Figurines11WasFound = true;
			}

			if (FigurinesNumber == 12)
			{
				global.Figurines12WasFound = true;
			}

			if (FigurinesNumber == 13)
			{
				global.Figurines13WasFound = true;
			}

			if (FigurinesNumber == 14)
			{
				global.Figurines14WasFound = true;
			}

			if (FigurinesNumber == 15)
			{
				global.Figurines15WasFound = true;
			}

			Menu.SaveFigurines();

			Menu.LoadFigurines();

			global.Ach20 = true;

			// With a delay of 0 the object is removed after this frame's update, so the pickup
			// branch runs only once.
			Destroy(gameObject,0);


		}
	}

	/// <summary>
	/// Resamples the distance only when the countdown runs out. Under 30 units it rechecks every
	/// 0.2 s, from 30 to 60 every 0.5 s, and beyond that every second. For example, a player 45
	/// units away is measured twice a second. While global.Health is 0 or less it forces Distance
	/// to 9000, so nothing can be picked up.
	/// </summary>
	void DistanceToPlayer ()
	{
		if (global.Health >0)
		{
			if (DistanceTimer >= 0)
			{
				DistanceTimer-= Time.deltaTime;
			}

			if (DistanceTimer <0)
			{

				Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);

				if (Distance>=0 && Distance <30)
				{
					DistanceTimer = 0.2f;
				}

				if (Distance>=30 && Distance <60)
				{
					DistanceTimer = 0.5f;
				}

				if (Distance>=60)
				{
					DistanceTimer = 1;
					return;
				}
			}
		}
		else
		{
			Distance = 9000;
		}
	}
}
