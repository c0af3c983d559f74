using UnityEngine;

/// <summary>
/// Achievements of the platform the game runs on: Google Play Games on Android, Game Center
/// elsewhere.
/// </summary>
public abstract class SocialManager
{
    static SocialManager instance;

    protected bool loaded;

    public static SocialManager GetInstance()
    {
        if (instance == null)
        {
            if (Application.platform == RuntimePlatform.Android)
                instance = new AndroidSocialManager();
            else
                instance = new AppleSocialManager();
            instance.Init();
        }

        return instance;
    }

    public bool IsLoaded
    {
        get { return loaded; }
    }

    protected abstract void Init();

    public abstract void CheckAchived();

    public abstract void ShowPlatformDependentScreen();
}
