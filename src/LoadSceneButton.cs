/*
 * Loads the scene named in sceneName when OnButton is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneButton : MonoBehaviour {

	public string sceneName;

	public void OnButton() {
		SceneManager.LoadScene(sceneName);
	}
}
