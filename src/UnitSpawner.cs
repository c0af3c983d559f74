/*
 * Central spawn point: builds units through UnitFactory and raises OnSpawn for each one created.
 * Egg kinds are refused, with null returned, while the game is not running or while more than
 * MaxChicks chicks are alive.
 */
using UnityEngine;
using System;

public class UnitSpawner : MonoBehaviour
{
    public event Action<GameObject> OnSpawn;

    public GameObject SpawnUnit(Unit objectToSpawn, Vector3 position, Quaternion rotation)
    {
        if (objectToSpawn == Unit.Egg || objectToSpawn == Unit.EggGold)
        {
            if (!Game.GetInstance().IsRunning)
            {
                // Ignore eggs while the game is not running
                return null;
            }

            // The strict comparison still allows eggs when exactly MaxChicks chicks are alive.
            if (Game.GetInstance().TotalChickAlive > Constants.MaxChicks)
            {
                return null;
            }
        }

        var obj = UnitFactory.CreateUnit(objectToSpawn, position, rotation, false);

        if (OnSpawn != null)
        {
            OnSpawn(obj);
        }

        return obj;
    }
}
