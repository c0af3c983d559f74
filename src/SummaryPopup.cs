/*
 * On start, fills the end-of-run popup with this run's egg, golden egg and diamond counts, plus
 * the record flag, from Game. If the run earned enough diamonds, an ad button appears once an ad
 * is ready. A finished ad grants the run's diamonds again and saves; a failed one waits for the
 * next ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SummaryPopup : MonoBehaviour {
	public TextDisplay normalEggs = null;
	public TextDisplay goldenEggs = null;
	public TextDisplay currency = null;
	public Button adsButton = null;
	public GameObject newRecord = null;

	// Use this for initialization
	void Start () {
		int diamonds = Game.GetInstance().TotalDiamonds;
		normalEggs.SetText(Game.GetInstance().TotalEggCollected.ToString());
		goldenEggs.SetText(Game.GetInstance().TotalGoldEggCollected.ToString());
		currency.SetText(diamonds.ToString());

		if (Game.GetInstance().IsBreakRecord) {
			newRecord.SetActive(true);
		}

		if (diamonds >= Constants.DoubleRewardOfferThreashold) {
			LoadAds();
		}
	}

	void LoadAds() {
		adsButton.gameObject.SetActive(false);
		StartCoroutine(WaitForAd());
	}

	IEnumerator WaitForAd() {
		while (!AdsManager.GetInstance().IsReady()) {
			yield return null;
		}
		adsButton.gameObject.SetActive(true);
	}

	public void ShowAd() {
		adsButton.gameObject.SetActive(false);
		AdsManager.GetInstance().ShowAds(AdFinished, Failed);
	}

	void AdFinished() {
		int amount = Game.GetInstance().TotalDiamonds;
		GameDataManager.GetInstance().RewardDiamond(amount);
		GameDataManager.GetInstance().Save();	
		// Shows the run amount marked as doubled, not the saved total.
		currency.SetText(amount.ToString() + " x2");
	}

	void Failed() {
		LoadAds();
	}		
}
