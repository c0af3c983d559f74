/*
 * Shows the stored diamond total at start and refreshes it on each OnDiamondChange, unsubscribing
 * on destroy so no handler is left on a destroyed display.
 */
using UnityEngine;

public class SyncCurrency : MonoBehaviour {

	public TextDisplay display;

	void Start () {
		display.SetText(GameDataManager.GetInstance().TotalDiamondsCollected.ToString());
		GameDataManager.GetInstance().OnDiamondChange += Handle_OnDiamondChange;
	}

	void Handle_OnDiamondChange (int obj)
	{
		display.SetText(obj.ToString());
	}

	void OnDestroy() {
		GameDataManager.GetInstance().OnDiamondChange -= Handle_OnDiamondChange;
	}
}
