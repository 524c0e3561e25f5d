/*
 * Spawns loot at fixed scene markers: in dev mode, F6 starts a timed run of five puzzle boxes and
 * F7 a run of five barrels, with each drop picking a marker at random. Start resolves every marker
 * by name once, the coroutines pace the drops, and the single-drop methods share the DropRandom
 * field for their roll. Pressing a key again while a run is active starts a second coroutine
 * alongside the first, so the runs overlap rather than restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LootDropManager : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently spawned barrel that got a random rotation; each such drop overwrites
    /// it, and nothing else in this class reads it.
    /// </summary>
    [SerializeField]public GameObject TempGO;
    [SerializeField]public GameObject LootCreatingPoint1;
    [SerializeField]public GameObject LootCreatingPoint2;
    [SerializeField]public GameObject LootCreatingPoint3;
    [SerializeField]public GameObject LootCreatingPoint4;
    [SerializeField]public GameObject LootCreatingPoint5;
    [SerializeField]public GameObject LootCreatingPoint6;
    [SerializeField]public GameObject LootCreatingPoint7;
    [SerializeField]public GameObject LootCreatingPoint8;
    [SerializeField]public GameObject LootCreatingPoint9;
    [SerializeField]public GameObject LootCreatingPoint20;
    [SerializeField]public GameObject LootCreatingPoint21;
    [SerializeField]public GameObject LootCreatingPoint22;
    [SerializeField]public GameObject BoxPrefab;
    [SerializeField]public GameObject PuzzleBoxPrefab;
    [SerializeField]public GameObject BarrelPrefab;
    /// <summary>
    /// Scratch roll shared by all drop methods; each call overwrites it before reading it, so no
    /// value carries over between drops.
    /// </summary>
    private int DropRandom;

    // Start is called before the first frame update
    void Start()
    {
        // These lookups run once and override any inspector assignment; GameObject.Find returns
        // null when no active object has the name, and a null marker only throws later, when a
        // drop roll selects it.
        LootCreatingPoint1 = GameObject.Find("LootCreatingPoint1");
        LootCreatingPoint2 = GameObject.Find("LootCreatingPoint2");
        LootCreatingPoint3 = GameObject.Find("LootCreatingPoint3");
        LootCreatingPoint4 = GameObject.Find("LootCreatingPoint4");
        LootCreatingPoint5 = GameObject.Find("LootCreatingPoint5");
        LootCreatingPoint6 = GameObject.Find("LootCreatingPoint6");
        LootCreatingPoint7 = GameObject.Find("LootCreatingPoint7");
        LootCreatingPoint8 = GameObject.Find("LootCreatingPoint8");
        LootCreatingPoint9 = GameObject.Find("LootCreatingPoint9");
        LootCreatingPoint20 = GameObject.Find("LootCreatingPoint20");
        LootCreatingPoint21 = GameObject.Find("LootCreatingPoint21");
        LootCreatingPoint22 = GameObject.Find("LootCreatingPoint22");
    }

    // Update is called once per frame
    void Update()
    {
        // The hotkeys work only while global.DevMode is true; GetKeyDown fires once per press, so
        // holding a key does not repeat the drops.
        if(global.DevMode){
            if (Input.GetKeyDown(KeyCode.F7))
            {
                DropBarrel();
            }
            if (Input.GetKeyDown(KeyCode.F6))
            {
                DropPuzzleBox();
            }
        }
    }

    void DropPuzzleBox(){
        StartCoroutine(DropPuzzleBoxCoroutine());
    }

    IEnumerator DropPuzzleBoxCoroutine()
    {
        // WaitForSeconds uses scaled time, so slow motion stretches this schedule; at normal speed
        // the drops land 3, 5, 7, 9 and 11 seconds after the key press.
        yield return new WaitForSeconds(1);
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(2);
            DropOnePuzzleBox();
        }
    }

    void DropOnePuzzleBox(){
        // Random.Range with int arguments excludes the upper bound, giving 1 to 9, so each of the
        // nine markers has a one-in-nine chance; markers 20 to 22 are never used for puzzle boxes.
        DropRandom = Random.Range(1, 10);
        if (DropRandom == 1){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint1.transform.position, Quaternion.identity);
        }
        if (DropRandom == 2){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint2.transform.position, Quaternion.identity);
        }
        if (DropRandom == 3){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint3.transform.position, Quaternion.identity);
        }
        if (DropRandom == 4){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint4.transform.position, Quaternion.identity);
        }
        if (DropRandom == 5){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint5.transform.position, Quaternion.identity);
        }
        if (DropRandom == 6){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint6.transform.position, Quaternion.identity);
        }
        if (DropRandom == 7){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint7.transform.position, Quaternion.identity);
        }
        if (DropRandom == 8){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint8.transform.position, Quaternion.identity);
        }
        if (DropRandom == 9){
            Instantiate(PuzzleBoxPrefab, LootCreatingPoint9.transform.position, Quaternion.identity);
        }
    }

    void DropBox(){
        DropRandom = Random.Range(1, 10);
        if (DropRandom == 1){
            Instantiate(BoxPrefab, LootCreatingPoint1.transform.position, Quaternion.identity);
        }
        if (DropRandom == 2){
            Instantiate(BoxPrefab, LootCreatingPoint2.transform.position, Quaternion.identity);
        }
        if (DropRandom == 3){
            Instantiate(BoxPrefab, LootCreatingPoint3.transform.position, Quaternion.identity);
        }
        if (DropRandom == 4){
            Instantiate(BoxPrefab, LootCreatingPoint4.transform.position, Quaternion.identity);
        }
        if (DropRandom == 5){
            Instantiate(BoxPrefab, LootCreatingPoint5.transform.position, Quaternion.identity);
        }
        if (DropRandom == 6){
            Instantiate(BoxPrefab, LootCreatingPoint6.transform.position, Quaternion.identity);
        }
        if (DropRandom == 7){
            Instantiate(BoxPrefab, LootCreatingPoint7.transform.position, Quaternion.identity);
        }
        if (DropRandom == 8){
            Instantiate(BoxPrefab, LootCreatingPoint8.transform.position, Quaternion.identity);
        }
        if (DropRandom == 9){
            Instantiate(BoxPrefab, LootCreatingPoint9.transform.position, Quaternion.identity);
        }
    }

    void DropBarrel(){
        StartCoroutine(DropBarrelCoroutine());
    }

    IEnumerator DropBarrelCoroutine()
    {
        // At normal speed the five barrels appear 2.0, 2.5, 3.0, 3.5 and 4.0 seconds after F7.
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.5f);
            DropOneBarrel();
        }
    }

    void DropOneBarrel(){
        // Rolls 1 to 5: rolls 1 to 3 scatter a barrel within a sphere of radius 20 or 10 around
        // marker 20, 21 or 22 and give it a random orientation, while rolls 4 and 5 place it
        // exactly on marker 1 or 7 with no rotation.
        DropRandom = Random.Range(1, 6);
        if (DropRandom == 1){
            TempGO = Instantiate(BarrelPrefab, LootCreatingPoint20.transform.position + Random.insideUnitSphere * 20, Quaternion.identity);
            TempGO.transform.rotation = Random.rotation;
        }
        if (DropRandom == 2){
            TempGO = Instantiate(BarrelPrefab, LootCreatingPoint21.transform.position + Random.insideUnitSphere * 10, Quaternion.identity);
            TempGO.transform.rotation = Random.rotation;
        }
        if (DropRandom == 3){
            TempGO = Instantiate(BarrelPrefab, LootCreatingPoint22.transform.position + Random.insideUnitSphere * 10, Quaternion.identity);
            TempGO.transform.rotation = Random.rotation;
        }
        if (DropRandom == 4){
            Instantiate(BarrelPrefab, LootCreatingPoint1.transform.position, Quaternion.identity);
        }
        if (DropRandom == 5){
            Instantiate(BarrelPrefab, LootCreatingPoint7.transform.position, Quaternion.identity);
        }
    }
}
