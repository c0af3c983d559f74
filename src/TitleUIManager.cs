using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start button switches to the scene named LoadingScene.
/// </summary>
public class TitleUIManager : MonoBehaviour {
	public void OnStartButton() {
		SceneManager.LoadScene("LoadingScene");
	}
}
