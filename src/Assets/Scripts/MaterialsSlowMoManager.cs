/*
 * Tints a fixed set of shared materials with a blue emission whose strength follows how far
 * global.timeScaleG has dropped below 1. The emission turns black at normal speed or once the
 * player's health is zero or less. Start sets the tint colour and primes the ammo material, and
 * Update then rewrites each listed material every frame through one helper.
 */
using UnityEngine;

public class MaterialsSlowMoManager : MonoBehaviour
{
    [SerializeField]public Material MaterialAmmo;
    [SerializeField]public Material MaterialEnemy0;
    [SerializeField]public Material MaterialEnemy1;
    [SerializeField]public Material MaterialEnemy2;
    [SerializeField]public Material MaterialEnemy3;
    [SerializeField]public Material MaterialEnemy4;
    [SerializeField]public Material MaterialEnemy5;
    [SerializeField]public Material MaterialEnemy6;
    [SerializeField]public Material MaterialEnemy7;
    [SerializeField]public Material MaterialEnemy8;
    [SerializeField]public Material MaterialEnemy9;
    [SerializeField]public Material MaterialEnemy10; 
    [SerializeField]public Material MaterialEnemy11;
    [SerializeField]public Material MaterialEnemy16;
    [SerializeField]public Material MaterialBoss1;
    [SerializeField]public Material MaterialWeapon1;
    [SerializeField]public Material MaterialWeapon2;
    [SerializeField]public Material MaterialWeapon3;
    [SerializeField]public Material MaterialWeapon4;
    [SerializeField]public Material MaterialWeapon5;
    [SerializeField]public Material MaterialWeapon6;
    [SerializeField]public Material MaterialWeapon7;
    [SerializeField]public Material MaterialWeapon8;
    [SerializeField]public Material MaterialWeapon9;
    [SerializeField]public Material MaterialWeapon10;
    [SerializeField]public Material MaterialSlowMo;
    [SerializeField]public Material MaterialGrenade;
    [SerializeField]public Material MaterialRocket;
    [SerializeField]public Material MaterialGrenage2;
    [SerializeField]public Material MaterialDangerStripes;
    [SerializeField]public Material MaterialBarrel;
    [SerializeField]public Material MaterialAirBomb;
    /// <summary>
    /// Start replaces this inspector default, so editing the field in the inspector has no effect
    /// at runtime.
    /// </summary>
    [SerializeField]public Color SlowMoEmissionColor = Color.white;

    // Start is called before the first frame update
    void Start()
    {
        SlowMoEmissionColor = new Color(0, 0.3f, 1f, 1);
        // Gives the ammo material the tint before the first Update rewrites it.
        MaterialAmmo.SetColor("_EmissionColor", SlowMoEmissionColor);
    }

    // Update is called once per frame
    void Update()
    {
        // These are shared material assets, so the change shows on every renderer using them; in
        // the Unity editor, runtime edits to material assets also persist after play mode ends.
        SlowMoMaterialEmission(MaterialAmmo);
        SlowMoMaterialEmission(MaterialEnemy0);
        SlowMoMaterialEmission(MaterialEnemy1);
        SlowMoMaterialEmission(MaterialEnemy2);
        SlowMoMaterialEmission(MaterialEnemy3);
        SlowMoMaterialEmission(MaterialEnemy4);
        SlowMoMaterialEmission(MaterialEnemy5);
        SlowMoMaterialEmission(MaterialEnemy6);
        SlowMoMaterialEmission(MaterialEnemy7);
        SlowMoMaterialEmission(MaterialEnemy8);
        SlowMoMaterialEmission(MaterialEnemy9);
        SlowMoMaterialEmission(MaterialEnemy10);
        SlowMoMaterialEmission(MaterialEnemy11);
        SlowMoMaterialEmission(MaterialEnemy16);
        SlowMoMaterialEmission(MaterialBoss1);
        SlowMoMaterialEmission(MaterialSlowMo);
        SlowMoMaterialEmission(MaterialGrenade);
        SlowMoMaterialEmission(MaterialRocket);
        SlowMoMaterialEmission(MaterialDangerStripes);
        SlowMoMaterialEmission(MaterialBarrel);
        SlowMoMaterialEmission(MaterialAirBomb);
    }

    void SlowMoMaterialEmission(Material Mat){
        // Example: a timeScaleG of 0.25 scales the colour by 0.75, giving RGB (0, 0.225, 0.75); at
        // 1 or above, or once health is 0, the emission is black.
        if((global.timeScaleG < 1) && (global.Health > 0)){
            Mat.SetColor("_EmissionColor", SlowMoEmissionColor * (1-global.timeScaleG));
        }
        else{
            Mat.SetColor("_EmissionColor", Color.black);
        }
    }
}
