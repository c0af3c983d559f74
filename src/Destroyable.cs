using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destroyable : MonoBehaviour
{
    public float health = 1f;

    /// <summary>
    /// Ignored once dead; at zero health the object's effect runs, then the object is destroyed.
    /// </summary>
    public void Damage(float amount)
    {
        if (!IsAlive())
        {
            return;
        }

        health -= amount;
        if (!IsAlive())
        {
            StartCoroutine(Die());
        }
    }

    IEnumerator Die()
    {
        var effect = GetComponent<DestroyedEffect>();
        if (effect != null)
        {
            yield return effect.ProcessEffect();
        }

        Destroy(gameObject);
    }

    public bool IsAlive()
    {
        return health > 0f;
    }
}
