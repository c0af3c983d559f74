using UnityEngine;

/// <summary>
/// Plays the move animation while the unit's position changes.
/// </summary>
public class CharacterAnimation : MonoBehaviour {

	Animator animator;
	Vector3 lastPosition;

	void Start () {
		animator = GetComponent<Animator>();
		lastPosition = transform.position;
	}

	void Update () {
		animator.SetBool("Move", transform.position != lastPosition);
		lastPosition = transform.position;
	}
}
