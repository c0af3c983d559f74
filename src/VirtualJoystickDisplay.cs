/*
 * Draws the virtual joystick. On attach, it moves to the controller's origin height in canvas
 * units; each frame, it offsets the carrot by the controller's direction.
 */
using UnityEngine;

public class VirtualJoystickDisplay : MonoBehaviour {
	VirtualJoystickController controller;
	public RectTransform carrot;
	public Canvas canvas;

	float size;

	public void AttachController(VirtualJoystickController controller) {
		this.controller = controller;
		Vector3 touchCenter = controller.GetOriginPoint();

		// Let the joystick images floating anywhere
		float canvasHeight = canvas.GetComponent<RectTransform>().sizeDelta.y;
		// Scales screen pixels to canvas units: a touch at y 540 of 1080 on a 1280-high canvas
		// gives 640.
		float joystickCenterY = canvasHeight * (touchCenter.y / Screen.height);
		RectTransform rt = GetComponent<RectTransform>();
		Vector2 origin = rt.anchoredPosition;
		origin.y = joystickCenterY;
		rt.anchoredPosition = origin;

		size = rt.sizeDelta.x * 0.2f;
	}

	void Update() {
		if (controller == null) {
			return;
		}
		// The direction's x and z become the carrot's x and y, at a fixed radius of 20% of the
		// width.
		Vector3 vector = controller.GetDir().normalized * size;
		carrot.localPosition = new Vector2(vector.x, vector.z);
	}
}
