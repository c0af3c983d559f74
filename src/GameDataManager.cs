/*
 * Keeps the player's persistent progress (selected character, summed session totals, unlocked
 * units, tap and play counts) in one lazily created instance that is stored as a JSON string in
 * PlayerPrefs under a single key. The constructor loads that string, first writing defaults if the
 * key is absent. Callers then change the values in memory, and the changes only persist once Save
 * writes the whole object back. Diamond changes also notify subscribers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager {
  /// <summary>
  /// Set on the first GetInstance call and shared by every later caller.
  /// </summary>
  static GameDataManager instance;

  const string DB_KEY = "com.alrirex.floodingchicken";
  Session totalSession;
  int totalTapped;
  int totalSessionCount;
  /// <summary>
  /// Version written with every save; the constructor compares the stored value against it to
  /// choose a migration.
  /// </summary>
  const int dataNumber = 1;
  Unit characterSelected = Unit.Zombie;

  List<Unit> unlockedUnits = new List<Unit>();

  Unit[] playableUnits = new Unit[] {
    Unit.Zombie,
    Unit.Orc,
    Unit.Ghost,
    Unit.Oni,
    Unit.Skeleton,
    Unit.Demon,
    Unit.Mummy,
    Unit.Bat,
    Unit.ChickPlayable,
    Unit.Dragon,
  };

  GameDataManager() {
    if (!PlayerPrefs.HasKey(DB_KEY)) {
      CreateDefaultData();
      Save();
    }

    // Parsed after the possible default save, so first-run and returning players load through the
    // same path.
    var data = SimpleJSON.JSON.Parse(PlayerPrefs.GetString(DB_KEY));

    characterSelected = (Unit) data["characterSelected"].AsInt;
    totalSession = new Session();
    totalSession.Deserialize(data["totalSession"]);
    var unlockedUnitsArray = data["unlockedUnits"].AsArray;

    for (int i = 0; i < unlockedUnitsArray.Count; i++) {
      unlockedUnits.Add((Unit)unlockedUnitsArray[i].AsInt);
    }

    totalTapped = data["totalTapped"].AsInt;
    totalSessionCount = data["totalSessionCount"].AsInt;

    var dataVersion = data["dataNumber"].AsInt;

    // A stored version of 0 is migrated in memory, and the next Save writes version 1.
    switch (dataVersion) {
      case dataNumber:
        break;
      case 0:
        Patch0To1();
        break;
    }

  }

  public static GameDataManager GetInstance() {
    if (instance == null) {
      instance = new GameDataManager();
    }

    return instance;
  }

  public event Action<int> OnDiamondChange;

  /// <summary>
  /// Converts collected eggs into diamonds, e.g. 10 normal eggs add 10 * NormalEggToDiamond, on top
  /// of the gold-egg share.
  /// </summary>
  void Patch0To1() {

    totalSession.numOfDiamonds += totalSession.numOfEggsCollected * Constants.NormalEggToDiamond;
    totalSession.numOfDiamonds += totalSession.numOfGoldEggsCollected * Constants.GoldEggToDiamond;
  }

  void CreateDefaultData() {
    characterSelected = Unit.Zombie;
    totalSession = new Session();
    unlockedUnits.Add(Unit.Zombie);
    totalTapped = 0;
    totalSessionCount = 0;
  }

  /// <summary>
  /// Rebuilds the full JSON from the current fields and replaces the stored string.
  /// </summary>
  public void Save() {
    var data = new SimpleJSON.JSONObject();
    data.Add("characterSelected", (int) characterSelected);
    data.Add("totalSession", totalSession.Serialize());

    var unlockedUnitsJSON = new SimpleJSON.JSONArray();
    for (int i = 0; i < unlockedUnits.Count; i++) {
      unlockedUnitsJSON.Add((int)unlockedUnits[i]);
    }

    data.Add("unlockedUnits", unlockedUnitsJSON);

    data.Add("totalTapped", totalTapped);
    data.Add("totalSessionCount", totalSessionCount);

    data.Add("dataNumber", dataNumber);
    PlayerPrefs.SetString(DB_KEY, data.ToString());
  }

  public int TotalDiamondsCollected {
    get { return totalSession.numOfDiamonds; }
  }

  /// <summary>
  /// Subscribers receive the new balance, not the amount spent.
  /// </summary>
  public void SpendDiamond(int amount) {
    totalSession.numOfDiamonds -= amount;

    if (OnDiamondChange != null) {
      OnDiamondChange(totalSession.numOfDiamonds);
    }
  }

  public void RewardDiamond(int amount) {
    totalSession.numOfDiamonds += amount;

    if (OnDiamondChange != null) {
      OnDiamondChange(totalSession.numOfDiamonds);
    }
  }

  /// <summary>
  /// Counts one more play and merges the session's figures into the running totals via SumUp.
  /// </summary>
  public void AddSession(Session session) {
    totalSessionCount++;
    totalSession.SumUp(session);
  }

  public void CharacterSelected(Unit unit) {
    characterSelected = unit;
  }

  public Unit GetSelectedCharacter() {
    return characterSelected;
  }

  /// <summary>
  /// Returns the field's own array, not a copy.
  /// </summary>
  public Unit[] GetPlayableUnits() {
    return playableUnits;
  }

  public void UnlockUnit(Unit unit) {
    unlockedUnits.Add(unit);
  }

  public bool IsUnlocked(Unit unit) {
    if (unlockedUnits.Contains(unit)) {
      return true;
    }

    return false;
  }

  public int TotalTapped {
    get { return totalTapped; }
  }


  public void IncreaseTapCounter() {
    totalTapped++;
  }

  public int BestRecord {
    get { return totalSession.bestDiamondsCollected; }
  }

  public int TotalPlayed {
    get { return totalSessionCount; }
  }

  public int TotalGoldEggsCollected {
    get { return totalSession.numOfGoldEggsCollected; }
  }
}
