/*
 * Returns a particle effect to its pool once it has finished, polling every 0.1 s after each
 * enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionBullet : MonoBehaviour
{
    float startTime;
    bool isCountDown;

    void OnEnable()
    {
        StartCoroutine(CheckIfAliveCoroutine());
    }

    IEnumerator CheckIfAliveCoroutine()
    {
        ParticleSystem pSystem = GetComponent<ParticleSystem>();

        while (true)
        {            
            yield return new WaitForSeconds(0.1f);
            // IsAlive(true) also counts child particle systems, so the whole effect must finish
            // first.
            if (pSystem.IsAlive(true) == false)
            {               
                gameObject.Recycle();
            }
        }
    }
}
