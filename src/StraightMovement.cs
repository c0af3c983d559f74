/*
 * Moves an object in a straight line toward a target at constant speed. MoveTo records the target
 * and starts the Moving coroutine if none is running; a running coroutine picks up the new target
 * on its next frame. Stop and OnDisable clear the target and end the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StraightMovement : MonoBehaviour
{
    public float initialSpeed = 7f;

    protected IEnumerator movingCoroutine;
    private float speed;
    private Vector3 toGo = Vector3.zero;

    private void Awake()
    {
        toGo = transform.position;
    }

    public void MoveTo(Vector3 dest)
    {
        // Awake sets toGo to the starting position, so a request to move where the object already
        // stands, or to the current target, is ignored.
        if (toGo == dest || dest == transform.position)
        {
            return;
        }

        toGo = dest;

        if (movingCoroutine == null)
        {
            movingCoroutine = Moving();
            StartCoroutine(movingCoroutine);
        }
    }

    void Start()
    {
        speed = initialSpeed;
    }

    IEnumerator Moving()
    {
        while (true)
        {
            var dir = toGo - transform.position;
            if (dir != Vector3.zero)
            {
                transform.forward = dir.normalized;
            }
            
            var moveDelta = transform.forward * speed * Time.deltaTime;

            var pos = transform.position;

            // Stops once the remaining distance is within one step, without snapping to the
            // target: at speed 7 and 0.016 s per frame the step is 0.112, so a target 0.1 away is
            // left that far short.
            if ((toGo - pos).sqrMagnitude > moveDelta.sqrMagnitude)
            {
                pos += moveDelta;
                transform.position = pos;
            }
            else
            {
                toGo = transform.position;
                // Clearing the handle lets the next MoveTo start a fresh coroutine.
                movingCoroutine = null;
                yield break;
            }

            yield return null;
        }
    }

    public void Stop()
    {
        toGo = transform.position;
        if (movingCoroutine != null)
        {
            StopCoroutine(movingCoroutine);
        }

        movingCoroutine = null;
    }

    // Deactivation stops the coroutine, so a later MoveTo must start it again.
    void OnDisable()
    {
        Stop();
    }
}
