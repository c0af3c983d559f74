/*
 * Hides its GameObject when the linked Me raises OnDead; LinkMe must be called to connect the two.
 */
using UnityEngine;

public class MeTrail : MonoBehaviour {
	public void LinkMe(Me me)
    {
        me.OnDead += OnOwnerDead;
    }

    private void OnOwnerDead(bool obj)
    {
        gameObject.SetActive(false);
    }
}
