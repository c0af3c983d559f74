/*
 * Base for effects run when an object is destroyed; its coroutine ends at once, and subclasses
 * override ProcessEffect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyedEffect : MonoBehaviour
{
	public virtual IEnumerator ProcessEffect()
    {
        yield break;
    }
}
