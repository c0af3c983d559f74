/// <summary>
/// The currency a ShopData price counts in: diamonds or screen taps.
/// </summary>
public enum Currency {
	diamond,
	tap,
}
