/*
 * Wandering movement for a unit. Timing is randomized once per instance, then the loop alternates
 * between moving for a random time and idling for a random time. Each move goes through
 * StraightMovement and heads for the player when close enough, otherwise for a random point inside
 * the world bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveRandom : MonoBehaviour
{
    public float maxIdleTerm = 0.7f;

    [Range(0.1f, 0.3f)]
    public float minTerm = 0.3f;

    [Range(0.3f, 3f)]
    public float maxTerm = 2f;

    IEnumerator Start ()
    {
        // Narrows the ranges per instance: with the defaults, minTerm becomes a value in 0.1 to
        // 0.3, say 0.2, and maxTerm a value in 0.2 to 2.
        minTerm = Random.Range(0.1f, minTerm);
        maxTerm = Random.Range(minTerm, maxTerm);

        var movement = gameObject.GetComponent<StraightMovement>();

        var player = Game.GetInstance().LocalPlayer;

        while (true)
        {
            Vector3 newPos;
            // The comparison uses squared distance, so ChasingDistance acts as a squared distance.
            if ((player.transform.position - transform.position).sqrMagnitude < Constants.ChasingDistance)
            {
                newPos = player.transform.position;
            }
            else
            {
                newPos = new Vector3(Random.Range(Constants.WorldLeft, Constants.WorldRight), 0f,
                Random.Range(Constants.WorldBottom, Constants.WorldTop));
            }

            movement.MoveTo(newPos);
            yield return new WaitForSeconds(Random.Range(minTerm, maxTerm));

            // Float Random.Range includes both ends, so the idle time can be 0, and then the unit
            // moves on without stopping.
            var idleTerm = Random.Range(0f, maxIdleTerm);
            if (idleTerm > 0f)
            {
                movement.Stop();
                yield return new WaitForSeconds(idleTerm);
            }
        }
    }
}
