using UnityEngine;

#if UNITY_ANDROID

public class AndroidBackButton : MonoBehaviour {

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			// move back to home screen to prevent game is closed automatically
			activity.Call<bool>("moveTaskToBack", true);
		}
	}
}

#endif
