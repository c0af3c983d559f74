/*
 * Loads GameScene in the background and switches to it only after one second and once progress
 * reaches 0.9, where loading holds while activation is off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingSceneScript : MonoBehaviour {
	IEnumerator Start () {
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GameScene");
		asyncLoad.allowSceneActivation = false;

		yield return new WaitForSeconds(1);
		while (asyncLoad.progress < 0.9f) {
			yield return null;
		}

		asyncLoad.allowSceneActivation = true;
	}
}
