/*
 * Checks how GameDataManager keeps progress in PlayerPrefs and how Session adds rounds up. Each
 * test starts from Play.Install, which points the preferences at a new temp file. Play.Reopen
 * clears the manager's singleton, so the next GetInstance loads again from what was saved.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void FreshInstallStartsWithTheZombieAndIsSavedAtOnce()
    {
        Play.Install();
        var data = GameDataManager.GetInstance();
        Assert.Equal(Unit.Zombie, data.GetSelectedCharacter());
        Assert.True(data.IsUnlocked(Unit.Zombie));
        Assert.False(data.IsUnlocked(Unit.Orc));
        Assert.Equal(0, data.TotalDiamondsCollected);
        // A fresh install writes its save at once, marked as data version 1.
        Assert.Contains("\"dataNumber\":1", PlayerPrefs.GetString(Play.SaveKey));
    }

    [Fact]
    public void SavedProgressLoadsAgain()
    {
        Play.Install();
        var data = GameDataManager.GetInstance();
        // Adding one session counts one play and makes its 13 diamonds the best record.
        data.AddSession(new Session { numOfEggsCollected = 3, numOfGoldEggsCollected = 1, numOfDiamonds = 13, bestDiamondsCollected = 13 });
        data.UnlockUnit(Unit.Bat);
        data.CharacterSelected(Unit.Bat);
        data.IncreaseTapCounter();
        data.Save();
        Play.Reopen();
        data = GameDataManager.GetInstance();
        Assert.Equal(Unit.Bat, data.GetSelectedCharacter());
        Assert.True(data.IsUnlocked(Unit.Bat));
        Assert.Equal(13, data.TotalDiamondsCollected);
        Assert.Equal(1, data.TotalGoldEggsCollected);
        Assert.Equal(13, data.BestRecord);
        Assert.Equal(1, data.TotalPlayed);
        Assert.Equal(1, data.TotalTapped);
    }

    [Fact]
    public void VersionZeroSaveTurnsEggsIntoDiamondsOnlyOnce()
    {
        // A save without dataNumber is converted on load: 5 eggs and 2 gold eggs become 25
        // diamonds.
        Play.Install("{\"characterSelected\":0,\"totalSession\":{\"numOfEggsCollected\":5,\"numOfGoldEggsCollected\":2},\"unlockedUnits\":[0]}");
        Assert.Equal(25, GameDataManager.GetInstance().TotalDiamondsCollected);
        GameDataManager.GetInstance().Save();
        // Saving and reopening keeps 25, so the conversion is not applied again to an already
        // converted save.
        Play.Reopen();
        Assert.Equal(25, GameDataManager.GetInstance().TotalDiamondsCollected);
    }

    [Fact]
    public void SumUpAddsTheRoundAndKeepsTheBestRecord()
    {
        var total = new Session { numOfEggsCollected = 1, numOfDiamonds = 20, bestDiamondsCollected = 20 };
        // SumUp adds the counts (1 + 2 eggs, 20 + 12 diamonds) but keeps the larger best, 20 over
        // 12; a later round of 25 replaces it.
        total.SumUp(new Session { numOfEggsCollected = 2, numOfGoldEggsCollected = 1, numOfDiamonds = 12, bestDiamondsCollected = 12 });
        Assert.Equal(3, total.numOfEggsCollected);
        Assert.Equal(1, total.numOfGoldEggsCollected);
        Assert.Equal(32, total.numOfDiamonds);
        Assert.Equal(20, total.bestDiamondsCollected);
        total.SumUp(new Session { numOfDiamonds = 25, bestDiamondsCollected = 25 });
        Assert.Equal(25, total.bestDiamondsCollected);
    }
}
