/*
 * Destruction effect that spawns objectToSpawn at this object's position and rotation, then
 * finishes through the base coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyedEffectSpawnObject : DestroyedEffect
{
    public GameObject objectToSpawn;

    public override IEnumerator ProcessEffect()
    {
        var obj = Instantiate(objectToSpawn);
        obj.transform.SetPositionAndRotation(transform.position, transform.rotation);

        yield return base.ProcessEffect();
    }
}
