/*
 * Connects to Google Play Games and pushes achievement progress taken from saved game data. Init
 * configures and activates the Play Games platform, then starts sign-in. SignInCallback sets the
 * inherited loaded flag once sign-in succeeds. CheckAchived reads the chicken unlock and the
 * golden egg total from GameDataManager and reports a percent for each achievement, doing nothing
 * unless the local user is authenticated. ShowPlatformDependentScreen opens the achievements
 * screen under the same check.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class AndroidSocialManager : SocialManager
{
    string achv_unlockchicken = "ACHIEVEMENT_ID_UNLOCKCHICKEN";
    string achv_totalgoldenegg1 = "ACHIEVEMENT_ID_TOTALGOLDENEGG1";
    string achv_totalgoldenegg10 = "ACHIEVEMENT_ID_TOTALGOLDENEGG10";
    string achv_totalgoldenegg100 = "ACHIEVEMENT_ID_TOTALGOLDENEGG100";

    protected override void Init()
    {
        var config = new PlayGamesClientConfiguration
        .Builder()
        .Build();

        // Activate must follow InitializeInstance so the platform is built with this
        // configuration; after Activate, Play Games backs Unity's Social API, which CheckAchived
        // reads through Social.localUser.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        PlayGamesPlatform.Instance.Authenticate(SignInCallback, true);
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.Log("Authenticated, checking achievements");
            // loaded is set only on success; a failed sign-in just logs and leaves the flag as it
            // was.
            loaded = true;
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }

    public override void CheckAchived()
    {
        if (Social.localUser.authenticated)
        {
            if(GameDataManager.GetInstance().IsUnlocked(Unit.ChickPlayable))
                PlayGamesPlatform.Instance.ReportProgress(achv_unlockchicken, 100.0, (bool success) => { Debug.Log("achv_unlockchicken Welcome Unlock: " + success); });
            // Each tier gets the golden egg total as a percent of its goal.
            PlayGamesPlatform.Instance.ReportProgress(achv_totalgoldenegg1, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 1, (bool success) => { Debug.Log("achv_totalgoldenegg1 Welcome Unlock: " + success); });
            // Example: with 5 golden eggs the three tiers receive 500, 50 and 5 percent; the
            // values are passed on without capping at 100.
            PlayGamesPlatform.Instance.ReportProgress(achv_totalgoldenegg10, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 10, (bool success) => { Debug.Log("achv_totalgoldenegg10 Welcome Unlock: " + success); });
            PlayGamesPlatform.Instance.ReportProgress(achv_totalgoldenegg100, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 100, (bool success) => { Debug.Log("achv_totalgoldenegg100 Welcome Unlock: " + success); });
        }
    }

    public override void ShowPlatformDependentScreen()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
    }
}
