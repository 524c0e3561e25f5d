/*
 * Spawns weapon pickups 3 units above randomly chosen objects tagged teleport_point. Start
 * collects those points, fixes one of them for weapon 10 and finds the Player object, so it must
 * run before any drop or selection. MainDrop rerolls a weapon number from 2 to 10 until @global
 * marks it available, then starts a coroutine that drops a fixed count of that weapon 5 s apart.
 * Each of those drops goes to a fresh random point, which is told to play its animation.
 * SelectMiddleNearestRandomTeleport picks a point within a distance band around the player, and
 * Temp and TempTeleport only ever hold the latest pick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmmoCreator : MonoBehaviour
{
    /// <summary>
    /// Last spawned pickup. Each drop overwrites it.
    /// </summary>
    public GameObject Temp;
    public float TimeDropMinimum;
    public int TimerDropTemp;
    public float StopTimeDrop;
    public float TimeDropCoin;
    public float TimeDrop;
    /// <summary>
    /// Last teleport picked by any drop coroutine or by SelectMiddleNearestRandomTeleport.
    /// Coroutines running at the same time overwrite each other's value.
    /// </summary>
    public GameObject TempTeleport;

    float TempDistance;
    GameObject Player;

    public GameObject CreatePoint;
    public GameObject Weapon1Prefab;
    public GameObject Weapon2Prefab;
    public GameObject Weapon3Prefab;
    public GameObject Weapon4Prefab;
    public GameObject Weapon5Prefab;
    public GameObject Weapon6Prefab;
    public GameObject Weapon7Prefab;
    public GameObject Weapon8Prefab;
    public GameObject Weapon9Prefab;
    public GameObject Weapon10Prefab;

    public int RandomAmmo;
    public bool done;
    private float TimerNullAmmoDrop;
    private bool TumblerNullAmmoDrop;

    /// <summary>
    /// Filled in Start with every teleport_point object. It needs at least one entry, because every
    /// pick indexes it at random.
    /// </summary>
    public GameObject[] TeleportPoints;
    /// <summary>
    /// Chosen once in Start and reused for every weapon 10 drop from MainDrop.
    /// </summary>
    public GameObject TeleportPoint;
    // Start is called before the first frame update
    void Start()
    {

        TeleportPoints = GameObject.FindGameObjectsWithTag("teleport_point");
        TeleportPoint = TeleportPoints[UnityEngine.Random.Range(0, TeleportPoints.Length)];
        Player = GameObject.Find("Player");
    }
    void Update()
    {

    }
    void MainDrop()
    {
        StopTimeDrop = 5;
        TimeDrop = 17;
        // Rerolls until the drawn weapon is available. Random.Range with int bounds excludes the
        // upper one, so draws run from 2 to 10.
        do
        {
            done = true;
            RandomAmmo = Random.Range(2, 11);
            if (RandomAmmo == 2 && !@global.Weapon2Available) { done = false; }
            if (RandomAmmo == 3 && !@global.Weapon3Available) { done = false; }
            if (RandomAmmo == 4 && !@global.Weapon4Available) { done = false; }
            if (RandomAmmo == 5 && !@global.Weapon5Available) { done = false; }
            if (RandomAmmo == 6 && !@global.Weapon6Available) { done = false; }
            if (RandomAmmo == 7 && !@global.Weapon7Available) { done = false; }
            if (RandomAmmo == 8 && !@global.Weapon8Available) { done = false; }
            if (RandomAmmo == 9 && !@global.Weapon9Available) { done = false; }
            if (RandomAmmo == 10 && !@global.Weapon10Available) { done = false; }
            // If weapons 2 to 10 are all unavailable the loop would never end, so this forces an
            // exit with RandomAmmo 0. That value matches no branch below, and nothing drops.
            if (!@global.Weapon2Available && (!@global.Weapon3Available &&
                (!@global.Weapon4Available && (!@global.Weapon5Available &&
                (!@global.Weapon6Available && (!@global.Weapon7Available &&
                (!@global.Weapon8Available && (!@global.Weapon9Available &&
                (!@global.Weapon10Available))))))))) { done = true; RandomAmmo = 0; }
        }
        while (!done);

        // Weapons 2, 3 and 4 give two pickups, and weapons 5 to 9 give one. For example, weapon 3
        // spawns at 0 s and at 5 s, at two independently chosen teleports.
        if (RandomAmmo == 1) {StartCoroutine(DropWeapon1Prefab(5)); }
        if (RandomAmmo == 2) {StartCoroutine(DropWeapon2Prefab(2)); }
        if (RandomAmmo == 3) {StartCoroutine(DropWeapon3Prefab(2)); }
        if (RandomAmmo == 4) {StartCoroutine(DropWeapon4Prefab(2)); }
        if (RandomAmmo == 5) {StartCoroutine(DropWeapon5Prefab(1)); }
        if (RandomAmmo == 6) {StartCoroutine(DropWeapon6Prefab(1)); }
        if (RandomAmmo == 7) {StartCoroutine(DropWeapon7Prefab(1)); }
        if (RandomAmmo == 8) {StartCoroutine(DropWeapon8Prefab(1)); }
        if (RandomAmmo == 9) {StartCoroutine(DropWeapon9Prefab(1)); }
        // Weapon 10 appears at once as a single item 3 units above the fixed TeleportPoint,
        // without playing that point's animation.
        if (RandomAmmo == 10) {Instantiate(Weapon10Prefab, TeleportPoint.transform.position+new Vector3(0,3,0), TeleportPoint.transform.rotation); }
    }

    /// <summary>
    /// Spawns count pickups 5 s apart, each at a fresh random teleport. Unlike the other weapons,
    /// it keeps the teleport's rotation.
    /// </summary>
    private IEnumerator DropWeapon1Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            // SendMessage without options requires a receiver, so each teleport point is expected
            // to have a PlayAnimation method. If it doesn't, Unity logs an error.
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon1Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            yield return new WaitForSeconds(5f);
        }
    }
    private IEnumerator DropWeapon2Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon2Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            // The rotation is replaced with a random one after spawning, so only the position
            // comes from the teleport.
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Same pattern for weapon 3: one random teleport and one random orientation per pickup, 5 s
    /// apart.
    /// </summary>
    private IEnumerator DropWeapon3Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon3Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 4 drops the same way, each pickup at its own random teleport.
    /// </summary>
    private IEnumerator DropWeapon4Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon4Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 5: MainDrop asks for a single pickup, so the 5 s wait only delays the coroutine's
    /// end.
    /// </summary>
    private IEnumerator DropWeapon5Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon5Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 6 follows the same one-per-5-seconds spawning at random teleports.
    /// </summary>
    private IEnumerator DropWeapon6Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon6Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 7 drops with random placement and random orientation.
    /// </summary>
    private IEnumerator DropWeapon7Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon7Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 8 follows the shared per-pickup pattern of teleport animation, spawn and random
    /// rotation.
    /// </summary>
    private IEnumerator DropWeapon8Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon8Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 9: each pickup spawns 3 units above its teleport, then waits 5 s.
    /// </summary>
    private IEnumerator DropWeapon9Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon9Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Weapon 10 variant of the same loop, with a random teleport and rotation for each item.
    /// </summary>
    private IEnumerator DropWeapon10Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {

            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempTeleport.SendMessage("PlayAnimation");
            Temp = Instantiate(Weapon10Prefab, TempTeleport.transform.position + new Vector3(0, 3, 0), TempTeleport.transform.rotation);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(5f);
        }
    }
    /// <summary>
    /// Returns a random teleport whose point 3 units above lies more than 2 and less than 30 units
    /// from the player, trying up to 30 draws. If every draw fails, it returns the 30th draw
    /// anyway. Either way the chosen point plays its animation and is left in TempTeleport.
    /// </summary>
    public GameObject SelectMiddleNearestRandomTeleport()
    {
        for (var i = 0; i < 30; i++)
        {
             TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            // Example: with the player 10 units away horizontally at the same height as the
            // teleport, the distance to the raised point is about 10.4, which qualifies.
            TempDistance = Vector3.Distance(Player.transform.position, TempTeleport.transform.position+ new Vector3(0, 3, 0));
            if (TempDistance>2 && TempDistance < 30)
            {
                TempTeleport.SendMessage("PlayAnimation");
                return (TempTeleport);
            }
            
        }
        TempTeleport.SendMessage("PlayAnimation");
        return (TempTeleport);

    }
}
