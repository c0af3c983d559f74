using UnityEngine;

/// <summary>
/// The price of a playable character, set on its prefab.
/// </summary>
public class ShopData : MonoBehaviour {
	public Currency currency;
	public int amount;
}
