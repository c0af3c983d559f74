/*
 * Player object that polls its surroundings every frame in a coroutine, starting on the frame
 * after Start. It consumes eggs and poo within range and raises OnCollectEgg for each one. On
 * touching any chick it dies: it raises OnDead, runs the optional DestroyedEffect to completion
 * and ends the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Me : MonoBehaviour
{
    private DestroyedEffect destroyedEffect;
    public event Action<bool> OnDead;
    public event Action<GameObject> OnCollectEgg;

    private readonly Collider[] results = new Collider[Constants.DamageDetectionBufferSize];

    private float range = 0.5f;
    /// <summary>
    /// Only ever 1 or 0 here: contact with a chick sets it to 0, which GetHungerLevel then reports.
    /// </summary>
    private float battery = 1f;

    private readonly int layerMaskEat = (1 << Constants.LayerEgg) | (1 << Constants.LayerPoo);
    private readonly int layerMaskObst = (1 << Constants.LayerChick);

    private void Awake()
    {
        destroyedEffect = GetComponent<DestroyedEffect>();
    }

    void Start ()
    {
        StartCoroutine(Process());
	}

    private IEnumerator Process()
    {
        yield return null;

        while (true)
        {
            var count = Physics.OverlapSphereNonAlloc(transform.position, range, results, layerMaskEat);
            for (var i = 0; i < count; ++i)
            {
                var destroyable = results[i].GetComponent<Destroyable>();
                // Only objects that report being alive are damaged and reported; others found in
                // range are skipped.
                if (destroyable != null && destroyable.IsAlive())
                {
                    destroyable.Damage(100f);
                    if (OnCollectEgg != null)
                    {
                        OnCollectEgg(destroyable.gameObject);
                    }
                }
            }

            count = Physics.OverlapSphereNonAlloc(transform.position, range, results, layerMaskObst);
            if (count > 0)
            {
                battery = 0f;
            }

            // Death is checked after eating in the same pass, so an egg touched in the fatal frame
            // still counts.
            if (battery <= 0f)
            {
                if (OnDead != null)
                {
                    OnDead(true);
                }

                if (destroyedEffect != null)
                {
                    // Yielding the effect coroutine holds off the end of the loop until the effect
                    // finishes.
                    yield return destroyedEffect.ProcessEffect();
                }

                break;
            }

            yield return null;
        }
    }

    public float GetHungerLevel()
    {
        return battery;
    }
}
