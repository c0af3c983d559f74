/// <summary>
/// Every unit the game spawns; the name is the prefab's name under Resources, and saves store the
/// int, so the order must not change.
/// </summary>
public enum Unit {
	Zombie,
	Orc,
	Ghost,
	Oni,
	Skeleton,
	Demon,
	Mummy,
	Bat,
	ChickPlayable,
	Dragon,
	Egg,
	EggGold,
	Chick,
	ChickGold,
}
