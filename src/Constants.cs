public static class Constants {
	public const int LayerBaord = 8;
	public const int LayerEgg = 9;
	public const int LayerChick = 10;
	public const int LayerPoo = 11;

	public const string TagEgg = "Egg";
	public const string TagEggGold = "EggGold";
	public const string TagChick = "Chick";
	public const string TagChickGold = "ChickGold";

	public const int NormalEggToDiamond = 1;
	public const int GoldEggToDiamond = 10;

	public const int GiftInterval = 3;
	public const int RewardAmount = 30;
	public const int DoubleRewardOfferThreashold = 10;

	public const int MaxChicks = 20;
	public const int DamageDetectionBufferSize = 32;
	/// <summary>
	/// A squared distance: chicks within 3 units chase the player.
	/// </summary>
	public const float ChasingDistance = 9f;

	public const float WorldLeft = -5f;
	public const float WorldRight = 5f;
	public const float WorldBottom = -8f;
	public const float WorldTop = 8f;

	// Main camera height and distance at a 4:3 screen, and at a ratio 1 taller.
	public const float LongMinY = 12f;
	public const float LongMinZ = -7f;
	public const float LongMaxY = 18f;
	public const float LongMaxZ = -10f;
}
