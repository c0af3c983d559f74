/*
 * Waits afterSec seconds after Start, then deals 100 damage to the Destroyable on the same
 * GameObject, which must be present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfterSec : MonoBehaviour
{
    public float afterSec = 15f;

	// Use this for initialization
	IEnumerator Start ()
    {
        yield return new WaitForSeconds(afterSec);

        var destroyable = gameObject.GetComponent<Destroyable>();
        destroyable.Damage(100);
	}
}
