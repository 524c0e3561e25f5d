/*
 * Flashes an enemy's renderers when it takes damage: Damage and ExplosionDamage messages each
 * start the DamageBlink coroutine, unless an Off message has arrived first. The coroutine plays
 * the weak-point particles if they are assigned and puts MaterialWeak on every renderer. It holds
 * that material through ten 0.05-second waits, about half a second of scaled time, then restores
 * MaterialNormal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyWeakpointBlink : MonoBehaviour
{
    public Renderer[] EnemyRenderers;  

    public Material MaterialNormal;
    public Material MaterialRed;
    public Material MaterialWeak;

    public ParticleSystem WeakPointParticleSystem;
    
    /// <summary>
    /// Set only by Off and never cleared, so once Off arrives no later hit blinks.
    /// </summary>
    bool SetOff = false;

    void Start()
    {
      
    }

    private void Update()
    {
               
    }

    void Damage(int damage)
    {
        if (SetOff == false)
        {
            StartCoroutine(DamageBlink());
        }
    }

    void ExplosionDamage(int damage)
    {
        if (SetOff == false)
        {
            StartCoroutine(DamageBlink());
        }
    }

    /// <summary>
    /// Stops new blinks only; a coroutine already running still finishes and restores
    /// MaterialNormal.
    /// </summary>
    void Off()
    {
        SetOff = true;
    }

    /// <summary>
    /// Each hit starts its own coroutine, so overlapping hits run side by side, and the first to
    /// finish sets MaterialNormal while later ones are still waiting.
    /// </summary>
    IEnumerator DamageBlink()
    {
        if (WeakPointParticleSystem != null)
        {
            WeakPointParticleSystem.Play();
        }

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialWeak;
        }

        yield return new WaitForSeconds(0.05f);

        // EnemyRenderers must be assigned, since every step loops over it.
        foreach (Renderer ER in EnemyRenderers)
        {
            ER.material = MaterialNormal;
        }
    }
}
