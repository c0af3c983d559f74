/*
 * Switches the scene's UI between menu and play by subscribing to Game's start, pause, resume and
 * end events in Start. On start it hides the title and selection pieces. It then shows the pause
 * button plus the in-game aid matching the controller type: the cursor for screen touch, the
 * joystick display for the virtual joystick. Pause and resume toggle those aids, the controller's
 * activation and the pause popup, and the end event shows the summary popup.
 */
using UnityEngine;

public class GameUIManager : MonoBehaviour {
	public GameObject title = null;
	public GameObject summaryPopup = null;
	public GameObject pausePopup = null;
	public GameObject socialButton = null;
	public CharacterSelectionPanel selectionPanel = null;
	public Camera characterCamera = null;
	public GameObject goldDisplay = null;
	public DestinationCursor cursor = null;
	public GameObject pauseButton = null;
	public VirtualJoystickDisplay virtualJoystickDisplay = null;

	void HideInGameUIs() {
		pauseButton.SetActive(false);
		cursor.gameObject.SetActive(false);
		virtualJoystickDisplay.gameObject.SetActive(false);
	}

	void ShowInGameUIs() {
		pauseButton.SetActive(true);
		if (Game.GetInstance().controller is ScreenTouchController) {
			cursor.gameObject.SetActive(true);
		} 
		if (Game.GetInstance().controller is VirtualJoystickController) {
			virtualJoystickDisplay.gameObject.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {
		summaryPopup.SetActive(false);
		pausePopup.SetActive(false);
		// Everything starts hidden, and the event handlers reveal pieces as the game state
		// changes.
		HideInGameUIs();

		if (SocialManager.GetInstance().IsLoaded) {
			socialButton.SetActive(true);
		}

		Game.GetInstance().OnStart += Game_OnStart;
		Game.GetInstance().OnPause += Game_OnPause;
		Game.GetInstance().OnResume += Game_OnResume;
		Game.GetInstance().OnEnd += Game_OnEnd;
	}

	void Game_OnStart (Me me) {
		goldDisplay.SetActive(false);
		title.SetActive(false);
		socialButton.SetActive(false);
		selectionPanel.gameObject.SetActive(false);
		characterCamera.gameObject.SetActive(false);
		ShowInGameUIs();

		// Attaching gives the cursor or joystick display a controller to follow; until then their
		// Update returns early.
		if (Game.GetInstance().controller is ScreenTouchController) {
			cursor.AttachController(Game.GetInstance().controller as ScreenTouchController);
		}
		if (Game.GetInstance().controller is VirtualJoystickController) {
			virtualJoystickDisplay.AttachController(Game.GetInstance().controller as VirtualJoystickController);
		}
	}

	void Game_OnPause() {
		HideInGameUIs();
		Game.GetInstance().controller.DeActivate();
		pausePopup.SetActive(true);
	}

	void Game_OnResume() {
		ShowInGameUIs();
		Game.GetInstance().controller.Activate();
		pausePopup.SetActive(false);
	}

	void Game_OnEnd() {
		HideInGameUIs();
		summaryPopup.SetActive(true);
	}

	public void OnSocialButton() {
		SocialManager.GetInstance().ShowPlatformDependentScreen();
	}
}
