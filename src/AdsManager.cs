using System;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded ads through Unity Ads; the game id is a placeholder to be replaced.
/// </summary>
public class AdsManager {
  static AdsManager instance;

  const string gameId = "UNITY_ADS_GAME_ID";

  AdsManager() {
    Advertisement.Initialize(gameId);
  }

  public static AdsManager GetInstance() {
    if (instance == null) {
      instance = new AdsManager();
    }

    return instance;
  }

  public bool IsReady() {
    return Advertisement.IsReady();
  }

  public void ShowAds(Action finished, Action failed) {
    var options = new ShowOptions();
    options.resultCallback = (ShowResult result) => {
      if (result == ShowResult.Finished) {
        finished();
      } else {
        failed();
      }
    };
    Advertisement.Show(options);
  }
}
