/*
 * Holds one round's egg and diamond counts, and writes or reads them as a JSON object keyed by the
 * field names. SumUp folds one round into a running total.
 */
using System;
using SimpleJSON;

/// <summary>
/// The counts of one round, or of all rounds summed up.
/// </summary>
public class Session {
  public int numOfEggsCollected;
  public int numOfGoldEggsCollected;
  public int numOfDiamonds;
  public int bestDiamondsCollected;

  public JSONNode Serialize() {
    var data = new JSONObject();
    data.Add("numOfEggsCollected", numOfEggsCollected);
    data.Add("numOfGoldEggsCollected", numOfGoldEggsCollected);
    data.Add("numOfDiamonds", numOfDiamonds);
    data.Add("bestDiamondsCollected", bestDiamondsCollected);
    return data;
  }

  public void Deserialize(JSONNode data) {
    numOfEggsCollected = data["numOfEggsCollected"].AsInt;
    numOfGoldEggsCollected = data["numOfGoldEggsCollected"].AsInt;
    numOfDiamonds = data["numOfDiamonds"].AsInt;
    bestDiamondsCollected = data["bestDiamondsCollected"].AsInt;
  }

  public void SumUp(Session round) {
    numOfEggsCollected += round.numOfEggsCollected;
    numOfGoldEggsCollected += round.numOfGoldEggsCollected;
    numOfDiamonds += round.numOfDiamonds;
    // SumUp compares against the round's numOfDiamonds rather than its bestDiamondsCollected; Game
    // sets both to the same total.
    bestDiamondsCollected = Math.Max(bestDiamondsCollected, round.numOfDiamonds);
  }
}
