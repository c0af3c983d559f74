/*
 * Sets the camera's height and depth once at start to fit the screen's height-to-width ratio.
 */
using UnityEngine;

public class CameraScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float ratio = (float)Screen.height / Screen.width;
		// At a ratio of 1.33 the camera sits at the Long minimums; a ratio of 1.78 adds 45% of
		// each range, and the result is not clamped.
		float deltaRatio = ratio - 1.33f;

		float longY = Constants.LongMaxY - Constants.LongMinY;
		float y = Constants.LongMinY + longY * deltaRatio;

		float longZ = Constants.LongMaxZ - Constants.LongMinZ;
		float z = Constants.LongMinZ + longZ * deltaRatio;

		Vector3 pos = transform.position;
		pos.y = y;
		pos.z = z;
		transform.position = pos;
	}
}
