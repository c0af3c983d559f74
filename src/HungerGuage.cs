/*
 * Keeps a gauge image at the attached Me's screen position, setting its fill and gradient colour
 * from the hunger level each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HungerGuage : MonoBehaviour {

	Me me;
	public Gradient gradient;
	public Image gauge;

	public void AttachMe(Me me) {
		this.me = me;
	}

	void Update() {
		if (me == null) {
			return;
		}
		float hungerLevel = me.GetHungerLevel();
		transform.position = Camera.main.WorldToScreenPoint(me.transform.position);
		gauge.fillAmount = hungerLevel;
		if (gradient != null) {
			gauge.color = gradient.Evaluate(hungerLevel);
		}
	}
}
