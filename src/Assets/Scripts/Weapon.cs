/*
 * Runs a weapon pickup lying in the level. Update refreshes the distance to the player point at a
 * rate that drops with range. Once that distance is under the collection radius while the player
 * lives, the pickup grants the weapon of type WeaponSelectX through shared @global state: unlock
 * and select on first pickup, dual mode for types 1 and 4, and ammo each time, plus extra type-5
 * ammo for tagged children. The pickup then destroys itself and Bas. A lava touch destroys it
 * without granting anything.
 */
using System;
using UnityEngine;

public class Weapon : MonoBehaviour
{
	private GameObject Player;
	public GameObject Bas;
	private float CollectionDistance;
	private float Distance;
	private float DistanceTimer;
	public int WeaponSelectX;
	private int count;
	private float CollectionDistanceChangeTimer;
	private bool CollectionDistanceChangeTumbler;
	private bool InLavaOneShot;


	private void Start()
	{
		// This is a placeholder, because DistanceTimer starts at 0 and so the first Update
		// measures at once.
		this.Distance = 9000f;
		this.Player = GameObject.Find("PlayerDistancePoint");
		// For the first 4 s the collection radius is 2.5, then it widens to 3.5.
		this.CollectionDistanceChangeTimer = 4f;
		this.CollectionDistance = 2.5f;
		// Weapon4Count counts type-4 pickups in existence, and both removal paths below decrement
		// it.
		if(this.WeaponSelectX == 4)
		{
			@global.Weapon4Count++;
		}

	}
	private void Update()
	{
		this.DistanceToPlayer();
		if (this.CollectionDistanceChangeTimer > 0f)
			{
			this.CollectionDistanceChangeTimer -= Time.deltaTime;
			this.CollectionDistance = 2.5f;
			}
			else
			{
			this.CollectionDistance = 3.5f;
			}
		// Distance may be up to 1.5 s old (see DistanceToPlayer), and no pickup happens while
		// global Health is 0 or less.
		if (this.Distance < this.CollectionDistance && @global.Health > 0)
		{
			@global.TumblerStartSpawnWeapon = false;
			@global.BarrelDrop = true;
			if (this.WeaponSelectX == 1)
			{
			@global.PlayerPlaySoundTakingWeapon1 = true;
            // PauseShooting is set to 0.1 only when the pickup changes the current weapon.
            if(@global.WeaponSelect !=1)
                {
                @global.PauseShooting = 0.1f;
                }
				// The first pickup unlocks and selects weapon 1, sets Weapon1RPlayAnimationShow
				// and sets the HUD alpha values. The second sets the L flag, also sets the R flag
				// if another weapon was selected, and makes it dual. Later pickups only add ammo.
				if (!@global.Weapon1Available)
				{
				@global.Weapon1RPlayAnimationShow = true;
				@global.Weapon1Available = true;
				@global.WeaponSelect = 1;
				@global.AlphaWeapon1Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				else
				{
					if (!@global.Weapon1Dual)
					{
						if (@global.WeaponSelect != 1)
						{
							@global.Weapon1RPlayAnimationShow = true;
						}
						@global.Weapon1LPlayAnimationShow = true;
						@global.WeaponSelect = 1;
					}
					@global.Weapon1Dual = true;
				}
				// Each pickup adds three times the base ammo, e.g. base 30 gives 90.
				@global.Weapon1Ammo += @global.Weapon1BaseAmmo * 3;
				@global.DrawWeaponName1G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 2)
			{
			@global.PlayerPlaySoundTakingWeapon2 = true;
            if(@global.WeaponSelect !=2)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon2Available)
				{
				@global.Weapon2PlayAnimationShow = true;
				@global.Weapon2Available = true;
				@global.WeaponSelect = 2;
				@global.AlphaWeapon2Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon2Ammo += @global.Weapon2BaseAmmo * 3;
				@global.DrawWeaponName2G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 3)
			{
			@global.PlayerPlaySoundTakingWeapon3 = true;
            if(@global.WeaponSelect !=3)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon3Available)
				{
				@global.Weapon3PlayAnimationShow = true;
				@global.Weapon3Available = true;
				@global.WeaponSelect = 3;
				@global.AlphaWeapon3Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon3Ammo += @global.Weapon3BaseAmmo * 3;
				@global.DrawWeaponName3G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 4)
			{
			@global.PlayerPlaySoundTakingWeapon4 = true;
            if(@global.WeaponSelect !=4)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon4Available)
				{
				@global.AlphaWeapon4Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				@global.Weapon4RPlayAnimationShow = true;
				@global.Weapon4Available = true;
				@global.WeaponSelect = 4;
				}
				else
				{
					if (!@global.Weapon4Dual)
					{
						if (@global.WeaponSelect != 4)
						{
							@global.Weapon4RPlayAnimationShow = true;
						}
						@global.Weapon4LPlayAnimationShow = true;
						@global.WeaponSelect = 4;
						// Ach7 is set the first time weapon 4 becomes dual.
						@global.Ach7 = true;
					}
					@global.Weapon4Dual = true;
				}
				@global.Weapon4Ammo += @global.Weapon4BaseAmmo * 3;
				@global.DrawWeaponName4G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 5)
			{
			@global.PlayerPlaySoundTakingWeapon5 = true;
            if(@global.WeaponSelect !=5)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon5Available)
				{
				@global.Weapon5PlayAnimationShow = true;
				@global.Weapon5Available = true;
				@global.WeaponSelect = 5;
				@global.AlphaWeapon5Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon5Ammo += @global.Weapon5BaseAmmo * 3;
				@global.DrawWeaponName5G = true;
				ChildGrenade();
			}
			if (this.WeaponSelectX == 6)
			{
			@global.PlayerPlaySoundTakingWeapon6 = true;
            if(@global.WeaponSelect !=6)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon6Available)
				{
				@global.Weapon6PlayAnimationShow = true;
				@global.Weapon6Available = true;
				@global.WeaponSelect = 6;
				@global.AlphaWeapon6Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon6Ammo += @global.Weapon6BaseAmmo * 3;
				@global.DrawWeaponName6G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 7)
			{
			@global.PlayerPlaySoundTakingWeapon7 = true;
            if(@global.WeaponSelect !=7)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon7Available)
				{
				@global.Weapon7PlayAnimationShow = true;
				@global.Weapon7Available = true;
				@global.WeaponSelect = 7;
				@global.AlphaWeapon7Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon7Ammo += @global.Weapon7BaseAmmo * 3;
				@global.DrawWeaponName7G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 8)
			{
			@global.PlayerPlaySoundTakingWeapon8 = true;
            if(@global.WeaponSelect !=8)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon8Available)
				{
				@global.Weapon8PlayAnimationShow = true;
				@global.Weapon8Available = true;
				@global.WeaponSelect = 8;
				@global.AlphaWeapon8Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				// Type 8 adds only twice its base ammo.
				@global.Weapon8Ammo += @global.Weapon8BaseAmmo * 2;
				@global.DrawWeaponName8G = true;
                ChildGrenade();
			}
			if (this.WeaponSelectX == 9)
			{
			@global.PlayerPlaySoundTakingWeapon9 = true;
            if(@global.WeaponSelect !=9)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon9Available)
				{
				@global.Weapon9PlayAnimationShow = true;
				@global.Weapon9Available = true;
				@global.WeaponSelect = 9;
				@global.AlphaWeapon9Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon9Ammo += @global.Weapon9BaseAmmo * 3;
				@global.DrawWeaponName9G = true;
				ChildGrenade();
			}
			if (this.WeaponSelectX == 10)
			{
			@global.PlayerPlaySoundTakingWeapon10 = true;
            if(@global.WeaponSelect !=10)
                {
                @global.PauseShooting = 0.1f;
                }
				if (!@global.Weapon10Available)
				{
				@global.Weapon10PlayAnimationShow = true;
				@global.Weapon10Available = true;
				@global.WeaponSelect = 10;
				@global.AlphaWeapon10Select = 2.5f;
				@global.AlphaWeaponSelect = 1.5f;
				}
				@global.Weapon10Ammo += @global.Weapon10BaseAmmo * 3;
				@global.DrawWeaponName10G = true;
                ChildGrenade();
			}
			// Destroy takes effect after this frame's updates, so the Weapon4Count line below
			// still runs, and Bas goes 1 s later.
			UnityEngine.Object.Destroy(this.Bas, 1f);
			UnityEngine.Object.Destroy(base.gameObject);
			if(this.WeaponSelectX == 4)
			{
			@global.Weapon4Count--;
			}

		}
	}
	/// <summary>
	/// InLavaOneShot keeps repeated lava contact from destroying and decrementing twice.
	/// </summary>
	public void InLava ()
	{
		if (InLavaOneShot == false)
		{
			InLavaOneShot = true;
			Damage(1000000);	
		}
	}
	private void Damage(int damage)
	{
		// Only the 1000000 value used by InLava removes the pickup, and any other damage is
		// ignored.
		if (damage == 1000000) 
		{
			UnityEngine.Object.Destroy(base.gameObject);
			if(this.WeaponSelectX == 4)
			{
				@global.Weapon4Count--;
			}
		}
	}
	private void DistanceToPlayer()
	{
		// The timer counts down to the next measurement, and only when it drops below zero is the
		// distance recomputed.
		if (this.DistanceTimer >= 0f)
		{
			this.DistanceTimer -= Time.deltaTime;
		}
		if (this.DistanceTimer < 0f)
		{
			this.Distance = Vector3.Distance(base.transform.position, this.Player.transform.position);
			// The recheck interval grows with range: every 0.1 s under 10, every 0.3 s from 10 to
			// 30, and every 1.5 s from 30. At 20, for example, the pickup test uses a value up to
			// 0.3 s old.
			if(this.Distance >=0f && this.Distance < 10f)
			{
				this.DistanceTimer = 0.1f;
			}
			if(this.Distance >=10f && this.Distance < 30f)
			{
				this.DistanceTimer = 0.3f;
			}
			if(this.Distance >= 30f)
			{
				this.DistanceTimer = 1.5f;
			}
		}
	}
	private void ChildGrenade()
	{
		this.count = 0;
		// Iterating a Transform visits direct children only, so tagged grandchildren are not
		// counted.
		foreach (Transform child in transform)
		{
			if(child.gameObject.tag == "dynamic_metal")
			{
				Debug.Log(child.gameObject.name);
				count++;
			}
		}
		// The children's count goes to weapon 5 ammo whatever type was picked up, e.g. two tagged
		// children add 2 and set Weapon5ChildAmmo to 2.
		if(this.count > 0)
		{
			@global.DrawAmmo5PlusChild = true;
			@global.Weapon5ChildAmmo = count;
			@global.Weapon5Ammo += count;
		}
	}
}
