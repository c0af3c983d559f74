/*
 * Each frame, damages every Destroyable egg or chick within range of this object at a rate of
 * damagePerSec, skipping the object itself.
 */
using UnityEngine;

public class DestroyObjectsAround : MonoBehaviour
{
    public float range = 1f;
    public float damagePerSec = 5f;

    private readonly Collider[] results = new Collider[Constants.DamageDetectionBufferSize];

    private readonly int layerMask = (1 << Constants.LayerEgg) | (1 << Constants.LayerChick);

    void Update ()
    {
        // The non-allocating query fills at most the array length, so hits beyond the buffer size
        // are dropped for that frame.
        var count = Physics.OverlapSphereNonAlloc(transform.position, range, results, layerMask);
        for (var i = 0; i < count; ++i)
        {
            if (results[i].gameObject == gameObject)
            {
                continue;
            }

            var obj = results[i].GetComponent<Destroyable>();
            if (obj != null)
            {
                // Scaling by frame time keeps the rate per second: 5 per second at 60 frames per
                // second is about 0.083 per frame.
                obj.Damage(damagePerSec * Time.deltaTime);
            }
        }
	}
}
