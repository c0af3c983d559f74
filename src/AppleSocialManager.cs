/*
 * Reports achievement progress through Unity's Social API. Init starts authentication; on success,
 * ProcessAuthentication sets the inherited loaded flag and requests the achievement list.
 * ProcessLoadedAchievements stores that list for FindAchivementById. CheckAchived turns the
 * chicken unlock and the golden egg total into percents and reports one achievement per call, each
 * with its own logging callback.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class AppleSocialManager : SocialManager
{
    /// <summary>
    /// Holds the achievements returned by LoadAchievements; it stays null until that asynchronous
    /// load delivers a non-empty array.
    /// </summary>
    IAchievement[] list;

    string achv_unlockchicken = "unlockchicken";
    string achv_totalgoldenegg1 = "totalgoldenegg1";
    string achv_totalgoldenegg10 = "totalgoldenegg10";
    string achv_totalgoldenegg100 = "totalgoldenegg100";

    protected override void Init()
    {
        Social.localUser.Authenticate(ProcessAuthentication);
    }

    // This function gets called when Authenticate completes
    // Note that if the operation is successful, Social.localUser will contain data from the server. 
    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            Debug.Log("Authenticated, checking achievements");
            // Request loaded achievements, and register a callback for processing them
            Social.LoadAchievements(ProcessLoadedAchievements);
            // loaded becomes true right after the request is issued, so it can be true while list
            // is still null.
            loaded = true;
        }
        else
            Debug.Log("Failed to authenticate");
    }

    // This function gets called when the LoadAchievement call completes
    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        if (achievements == null || achievements.Length == 0)
            Debug.Log("Error: no achievements found");
        else
        {
            Debug.Log("Got " + achievements.Length + " achievements");

            // A null or empty result leaves any earlier list in place.
            list = achievements;
        }
    }

    /// <summary>
    /// Linear search by exact id; it returns null when the list has not loaded yet or when no entry
    /// matches.
    /// </summary>
    IAchievement FindAchivementById(string id)
    {
        if (list != null)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].id == id)
                {
                    return list[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// This method does not check Social.localUser.authenticated before reporting, and each
    /// ReportProgress is independent, so one failure does not stop the others.
    /// </summary>
    public override void CheckAchived()
    {
        if (GameDataManager.GetInstance().IsUnlocked(Unit.ChickPlayable))
        {
            Social.ReportProgress(achv_unlockchicken, 100.0, result => {
                if (result)
                    Debug.Log("Successfully reported unlockchicken progress");
                else
                    Debug.Log("Failed to report achievement");
            });
        }
        // Each tier gets the golden egg count as a percent of its goal.
        Social.ReportProgress(achv_totalgoldenegg1, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 1, result => {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg1 progress");
            else
                Debug.Log("Failed to report achievement");
        });
        Social.ReportProgress(achv_totalgoldenegg10, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 10, result => {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg10 progress");
            else
                Debug.Log("Failed to report achievement");
        });
        // Example: 25 golden eggs give 2500, 250 and 25 percent to the 1, 10 and 100 tiers.
        Social.ReportProgress(achv_totalgoldenegg100, GameDataManager.GetInstance().TotalGoldEggsCollected * 100.0 / 100, result => {
            if (result)
                Debug.Log("Successfully reported totalgoldenegg100 progress");
            else
                Debug.Log("Failed to report achievement");
        });
    }

    public override void ShowPlatformDependentScreen()
    {
        Social.ShowAchievementsUI();
    }
}
