/*
 * Each frame moves this object to the attached touch controller's last touched point, and does
 * nothing until AttachController is called.
 */
using UnityEngine;

public class DestinationCursor : MonoBehaviour {

	ScreenTouchController controller;
	public void AttachController(ScreenTouchController controller) {
		this.controller = controller;
	}

	// Update is called once per frame
	void Update () {
		if (controller == null) {
			return;
		}
		transform.position = controller.LastTouchedPoint();
	}
}
