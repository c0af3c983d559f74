/*
 * Spawns objectToSpawn through the game's unit spawner at this object's position and rotation,
 * after an optional startAfter delay. With forever set, it repeats every seconds seconds.
 * Otherwise it spawns once, waits seconds if that is positive, and removes itself a frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnAfterSec : MonoBehaviour
{
    public float startAfter = 0f;
    public float seconds = 0f;
    public Unit objectToSpawn;
    public bool forever = true;

    IEnumerator Start ()
    {
		if (startAfter > 0f)
        {
            yield return new WaitForSeconds(startAfter);
        }

        do
        {
            Game.GetInstance().unitSpawner.SpawnUnit(objectToSpawn, transform.position, transform.rotation);

            // With no interval, a spawner set to go on forever spawns once a frame.
            if (seconds > 0f)
            {
                yield return new WaitForSeconds(seconds);
            }
            else if (forever)
            {
                yield return null;
            }
        }
        while (forever);

        yield return null;

        Destroy(gameObject);
    }
}
