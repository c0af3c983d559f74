/*
 * Shows one character in the shop strip. SetCharacter spawns the unit's model as a child and reads
 * its ShopData price. SetHighLight enlarges the model and shows one of three states: the start
 * button if the unit is unlocked, a diamond price with a buy button or shortfall message, or the
 * taps still needed. Unhighlighting shrinks the model and strips the buy listeners. SetCharacter
 * must run before SetHighLight, since both rely on model and data.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterInfoPanel : MonoBehaviour {

	ShopData data = null;
	GameObject model = null;
	Unit unit;
	public Button startButton = null;
	public Button buyButton = null;
	public GameObject insufficientGoldMessage = null;
	public GameObject insufficientTapMessage = null;
	public TextDisplay goldPriceDisplay;
	public TextDisplay tapPriceDisplay;

	public void SetCharacter(Unit unit, bool unlocked = false) {
		this.unit = unit;
		model = UnitFactory.CreateUnit(unit, Vector3.zero, Quaternion.Euler(10, 190, 0), true);
		model.transform.SetParent(transform, false);
		model.transform.localScale = new Vector3(60, 60, 60);
		data = model.GetComponent<ShopData>();
	}

	public void SetHighLight(bool value) {
		if (value) {
			model.transform.localScale = new Vector3(120, 120, 120);
			if (GameDataManager.GetInstance().IsUnlocked(unit)) {
				HideAllUIs();
				startButton.gameObject.SetActive(true);
			} else if (data.currency == Currency.diamond) {
				HideAllUIs();
				goldPriceDisplay.gameObject.SetActive(true);
				if (GameDataManager.GetInstance().TotalDiamondsCollected < data.amount) {
					insufficientGoldMessage.SetActive(true);
				} else {
					buyButton.gameObject.SetActive(true);
					// Removing first keeps repeated highlights from stacking duplicate OnBuyButton
					// listeners; the tap branch adds none.
					buyButton.onClick.RemoveListener(OnBuyButton);
					buyButton.onClick.AddListener(OnBuyButton);
				}
				goldPriceDisplay.SetText(data.amount.ToString());
			} else {
				HideAllUIs();
				tapPriceDisplay.gameObject.SetActive(true);
				if (GameDataManager.GetInstance().TotalTapped < data.amount) {
					insufficientTapMessage.SetActive(true);
				} else {
					buyButton.gameObject.SetActive(true);
				}
				// Clamped at zero: a price of 100 with 130 taps shows 0, and with 40 taps shows
				// 60.
				int remaining = Mathf.Max(data.amount - GameDataManager.GetInstance().TotalTapped, 0);
				tapPriceDisplay.SetText(remaining.ToString());
			}
		} else {
			model.transform.localScale = new Vector3(80, 80, 80);
			buyButton.onClick.RemoveAllListeners();
		}
	}

	void HideAllUIs() {
		insufficientTapMessage.SetActive(false);
		tapPriceDisplay.gameObject.SetActive(false);
		insufficientGoldMessage.SetActive(false);
		goldPriceDisplay.gameObject.SetActive(false);
		buyButton.gameObject.SetActive(false);
		startButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only diamond prices are deducted here; tap-priced units cost nothing to buy.
	/// </summary>
	void OnBuyButton() {
		if (data.currency == Currency.diamond) {
			GameDataManager.GetInstance().SpendDiamond(data.amount);
		}
	}
}
