/*
 * Keeps TriggerSphere active for 3 seconds, then switches it off once and starts a coroutine that
 * waits 2 seconds, blinks every renderer off and on ten times, and destroys the object. The whole
 * sequence takes about 7 seconds from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeadSphere : MonoBehaviour
{
    public GameObject TriggerSphere;


    private float LifeTimer;

    public bool OneTimeOff;

    public Renderer[] EnemyRenderers;

    public AudioSource audioS;

    void Start()
    {
        LifeTimer = 3;
    }

    void Update()
    {
        SetSoundVolume();

        if (LifeTimer > 0)
        {
            LifeTimer = LifeTimer - Time.deltaTime;
        }
        else
        {
            // OneTimeOff latches so the sphere is disabled and the blink started only once.
            if (OneTimeOff == false)
            {
                OneTimeOff = true;
                TriggerSphere.SetActive(false);
                StartCoroutine(WaitAndBlink());
            }
        }
    }

    private IEnumerator WaitAndBlink()
    {
        yield return new WaitForSeconds(2);

        // Each pass is 0.1 s off plus 0.1 s on, so ten passes take about 2 seconds.
        for (int IntFor = 0; IntFor < 10; IntFor++)
        {
            foreach (var renderer in EnemyRenderers)
            {
                renderer.enabled = false;
            }

            yield return new WaitForSeconds(0.1f);

            foreach (var renderer in EnemyRenderers)
            {
                renderer.enabled = true;
            }

            yield return new WaitForSeconds(0.1f);
        }

        Destroy(gameObject, 0.01f);
    }

    public void SetSoundVolume()
    {
        audioS.pitch = global.timeScaleG * global.timeScaleF;

        if (global.NoSoundOnStart <= 0)
        {
            audioS.volume = (global.GeneralVolume * 0.05f);
        }
        else
        {
            audioS.volume = 0;
        }
    }
}
