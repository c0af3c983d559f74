/*
 * Builds a horizontal strip of CharacterInfoPanel clones, one per playable unit. Each frame it
 * works out which panel is centred from the content's x offset, highlights it and stores it in
 * prevSelection. The buy, start, tap and ad actions all act on that stored unit through
 * GameDataManager, so they need Update to have picked a selection first. Taps are saved after a
 * one-second debounce. An ad button is offered when the play count falls on the gift interval and
 * an ad is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterSelectionPanel : MonoBehaviour {

	public GameObject contentsView = null;
	public CharacterInfoPanel infoPanel = null;
	public RectTransform canvas = null;
	public Button adsButton = null;
	float gap;
	private RectTransform contRT = null;
	float startX;

	CharacterInfoPanel[] infoPanels = null;

	int prevSelection = -1;

	// Use this for initialization
	void Start () {
		gap = 250;
		contRT = contentsView.GetComponent<RectTransform>();

		int selectedCharacterIndex = 0;

		// 1st items are special - we need extra margins 
		float refWidth = 640f;
		float lastX = refWidth;
		startX = refWidth * 0.5f;

		Unit[] playableUnits = GameDataManager.GetInstance().GetPlayableUnits();
		infoPanels = new CharacterInfoPanel[playableUnits.Length];
		for (int i = 0 ; i < playableUnits.Length ; i ++) {
			CharacterInfoPanel item = Instantiate(infoPanel, contentsView.transform);
			RectTransform rectTransform = item.GetComponent<RectTransform>();
			Vector3 pos = rectTransform.localPosition;
			// Panels are spaced gap apart after a half-width margin; with gap 250, panel 2 sits at
			// 320 + 500 = 820.
			pos.x = startX + (i) * gap;
			rectTransform.localPosition = pos;
			lastX += gap;
			item.SetCharacter(playableUnits[i]);
			infoPanels[i] = item;
			if (GameDataManager.GetInstance().GetSelectedCharacter() == playableUnits[i]) {
				selectedCharacterIndex = i;
			}
		}
		// lastX ends at 640 + (n-1)*gap, which leaves a 320 margin past the last panel's centre.
		lastX -= gap;

		// The template stays hidden so that only the clones appear.
		infoPanel.gameObject.SetActive(false);

		// adjust width according to the # of items
		contRT.sizeDelta = new Vector2(lastX, contRT.rect.height);

		// start with the last selected character
		Vector3 pos1 = contRT.localPosition;
		// This is the inverse of Update's mapping, so the saved character is picked on the first
		// frame.
		pos1.x = selectedCharacterIndex * -gap - startX;
		contRT.localPosition = pos1;

		if (GameDataManager.GetInstance().TotalPlayed % Constants.GiftInterval == 1) {
			LoadAds();
		}
	}

	// Update is called once per frame
	void Update () {
		
		float x = contRT.localPosition.x * -1 - startX;
		// Rounds to the nearest panel: an x of 380 gives (380+125)/250 = 2.02, which is index 2.
		int selection = (int)((x + 0.5f * gap) / gap);

		if (selection < 0 || selection >= infoPanels.Length) {
			return;
		}
			
		if (prevSelection != selection) {
			if (prevSelection != -1) {
				infoPanels[prevSelection].SetHighLight(false);
			}
			infoPanels[selection].SetHighLight(true);
			prevSelection = selection;
			SoundLibrary.PlaySoundClip(SoundLibrary.Sound.Cut);
		}
	}

	public void RefreshUI() {
		// Needs a selection; prevSelection stays -1 until Update first picks one.
		infoPanels[prevSelection].SetHighLight(true);
	}

	public void OnBuyClick() {
		GameDataManager.GetInstance().UnlockUnit(GameDataManager.GetInstance().GetPlayableUnits()[prevSelection]);
		OnStartClick();
	}

	public void OnStartClick() {
		GameDataManager.GetInstance().CharacterSelected(GameDataManager.GetInstance().GetPlayableUnits()[prevSelection]);
		GameDataManager.GetInstance().Save();
		Game.GetInstance().Go();
	}

	public void OnTap() {
		GameDataManager.GetInstance().IncreaseTapCounter();
		RefreshUI();
		// Restarting the coroutine means only the last tap in a burst triggers a save, one second
		// later.
		if (DelayedSaveProcessor != null) {
			StopCoroutine(DelayedSaveProcessor);
		}
		DelayedSaveProcessor = DelayedSaveAfterTap(1f);
		StartCoroutine(DelayedSaveProcessor);
	}

	IEnumerator DelayedSaveProcessor;
	IEnumerator DelayedSaveAfterTap(float sec) {
		yield return new WaitForSeconds(sec);
		GameDataManager.GetInstance().Save();
		DelayedSaveProcessor = null;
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
		GameDataManager.GetInstance().RewardDiamond(Constants.RewardAmount);
		GameDataManager.GetInstance().Save();	
		RefreshUI();
	}

	void Failed() {
		LoadAds();
	}
}
