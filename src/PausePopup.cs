/*
 * Resumes the game when the popup's resume button is pressed.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour {
	public void OnResume() {
		Game.GetInstance().Resume();
	}
}
