/*
 * Boot step: obtains the ads and social manager instances and initializes the sound library, then
 * switches to LoadingScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Initializer : MonoBehaviour {
	void Start ()
    {
        AdsManager.GetInstance();
        SocialManager.GetInstance();

        SoundLibrary.Init();

        SceneManager.LoadScene("LoadingScene");
    }
}
