/*
 * At start, moves the camera to the canvas's local x and y, keeping its z, and sets its
 * orthographic size to that y.
 */
using UnityEngine;

public class CameraSyncToCanvas : MonoBehaviour {

	public RectTransform canvas;
	public Camera toSync;

	// Use this for initialization
	void Start () {
		Vector3 cameraPosition = toSync.transform.position;
		cameraPosition.x = canvas.localPosition.x;
		cameraPosition.y = canvas.localPosition.y;
		toSync.transform.position = cameraPosition;
		toSync.orthographicSize = canvas.localPosition.y;

	}
	
}
