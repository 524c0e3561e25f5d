/*
 * Repeatedly spawns a batch of four artifacts followed by two barrels at this object's position
 * and rotation. Update counts TimerSpawn down. Once it drops below zero, Update resets it to 5 s
 * and starts the Spawn coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecretYardCreatePointSpawn : MonoBehaviour
{
    public GameObject ArtifactPrefab;
    public GameObject BarrelPrefab;

    public float TimerSpawn;

    void Start()
    {

    }

    void Update()
    {
        if (TimerSpawn >= 0)
        {
            TimerSpawn -= Time.deltaTime;
        }
        else
        {
            TimerSpawn = 5f;
            StartCoroutine(Spawn()); // start coroutine  
        }

    }

    /// <summary>
    /// Objects appear 0.5 s apart, so a batch takes 2.5 s and ends before the next batch starts 5 s
    /// later.
    /// </summary>
    IEnumerator Spawn()
    {
        // spawn artifact
        Instantiate(ArtifactPrefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(ArtifactPrefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(ArtifactPrefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(ArtifactPrefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);

        // spawn Barrel
        Instantiate(BarrelPrefab, transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(BarrelPrefab, transform.position, transform.rotation);
    }
}
