/*
 * Drives the whole game through the Play helpers and checks scene objects by name, display texts,
 * the Game singleton and the saved JSON. Each test boots a fresh install with its own preferences
 * file. The tests run one at a time because the engine and the singletons hold static state. Boot
 * must come first in each test, since it installs the save and starts the scenes before Run,
 * TouchAt or Die can act. The theories repeat a test on Android and iPhone, where the platform
 * changes behaviour.
 */
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void BootsThroughTheLoadingScreenToTheTitle()
    {
        // Five frames in, the loading screen shows its tip and the title is not there yet; 35 more
        // frames make up the default boot of 40, after which the title and social buttons appear.
        Play.Boot(frames: 5);
        Assert.StartsWith("Tip!\n", Play.Text("TipText"));
        Assert.Null(Play.Find("Title"));
        Play.Run("frames 35");
        Assert.NotNull(Play.Find("Title"));
        Assert.NotNull(Play.Find("Social"));
        // On a fresh install the gift offer stays hidden; compare the save with one counted
        // session below.
        Assert.Null(Play.Find("GiftAd"));
        Assert.False(Game.GetInstance().IsRunning);
    }

    [Fact]
    public void NestsLayNoEggsWhileNoRoundRuns()
    {
        Play.Boot();
        // 120 frames at the title without starting a round leave neither plain nor gold eggs in
        // the scene.
        Play.Run("frames 120");
        Assert.Equal(0, Play.Tagged(Constants.TagEgg) + Play.Tagged(Constants.TagEggGold));
    }

    [Fact]
    public async Task ASpawnerWithNoIntervalSpawnsOnceAFrame()
    {
        Play.Boot();
        Play.Run("click TapToPlay");
        var spawner = new GameObject("Spawner", typeof(SpawnAfterSec)).GetComponent<SpawnAfterSec>();
        spawner.transform.position = new Vector3(4f, 0f, 6f);
        spawner.objectToSpawn = Unit.Egg;
        // The frames run on another task and race a five-second delay, so a spawner that loops
        // forever fails the test instead of hanging it.
        var frames = Task.Run(() => Play.Run("frames 3"));
        Assert.True(await Task.WhenAny(frames, Task.Delay(5000)) == frames, "the frames never end");
        // With no interval set, each of the 3 frames spawns one egg.
        Assert.Equal(3, Play.Tagged(Constants.TagEgg));
    }

    [Fact]
    public void TitleTapStartsARoundAndATouchWalksThePlayerThere()
    {
        Play.Boot();
        Play.Run("click TapToPlay");
        Assert.True(Game.GetInstance().IsRunning);
        Assert.Null(Play.Find("Title"));
        Assert.NotNull(Play.Find("Pause"));
        // TouchAt holds a touch for 30 frames on the screen point of board position (-3, -4); the
        // player must end within about 0.3 units of it, since 0.1 bounds the squared distance.
        Play.TouchAt(-3f, -4f, 30);
        var position = Game.GetInstance().LocalPlayer.transform.position;
        Assert.True((position - new Vector3(-3f, 0f, -4f)).sqrMagnitude < 0.1f, position.ToString());
    }

    [Fact]
    public void JoystickMovesThePlayerWhileHeld()
    {
        Play.Boot(joystick: true);
        // The stick's centre is at (360, 256): this touch points up the board.
        Play.Run("click TapToPlay", "touch 360 500 10", "frames 10");
        var position = Game.GetInstance().LocalPlayer.transform.position;
        // Pushing straight up keeps x at 0 to two decimals and moves the player between 2 and 2.5
        // along z in 10 frames.
        Assert.Equal(0f, position.x, 2);
        Assert.InRange(position.z, 2f, 2.5f);
    }

    [Fact]
    public void EatenEggsMakeTheRoundsTotalsAndAChickEndsIt()
    {
        Play.Boot();
        Play.Run("click TapToPlay", "frames 30");
        // After 30 frames, the two walks reach one egg and one gold egg, which gives the totals of
        // 1 and 1 checked below.
        Play.TouchAt(-2f, 3f, 20);
        Play.TouchAt(2f, -3f, 35);
        var game = Game.GetInstance();
        Assert.Equal(1, game.TotalEggCollected);
        Assert.Equal(1, game.TotalGoldEggCollected);
        // Die hatches a chick at the player, which ends the round and shows its totals: 1 egg and
        // 1 gold egg make 11 diamonds, a new best that is saved.
        Play.Die();
        Assert.False(game.IsRunning);
        Assert.Equal("1", Play.Text("EggCount"));
        Assert.Equal("1", Play.Text("GoldenEggCount"));
        Assert.Equal("11", Play.Text("DiamondCount"));
        Assert.NotNull(Play.Find("NewRecord"));
        Assert.Contains("\"bestDiamondsCollected\":11", PlayerPrefs.GetString(Play.SaveKey));
        // The double ad prints its line and doubles the round: the label reads 11 x2 and the saved
        // diamonds become 22.
        Assert.Contains("ad: rewarded ad shown", Play.Run("click DoubleAd"));
        Assert.Equal("11 x2", Play.Text("DiamondCount"));
        Assert.Contains("\"numOfDiamonds\":22", PlayerPrefs.GetString(Play.SaveKey));
    }

    [Fact]
    public void GiftAdIsOfferedEveryThirdRoundAndAddsDiamonds()
    {
        // A save with one counted session offers the gift at boot; taking it adds 30 diamonds,
        // hides the offer and saves them.
        Play.Boot(save: "{\"unlockedUnits\":[0],\"totalSessionCount\":1,\"dataNumber\":1}");
        Play.Run("click GiftAd");
        Assert.Equal("30", Play.Text("DiamondText"));
        Assert.Null(Play.Find("GiftAd"));
        Assert.Contains("\"numOfDiamonds\":30", PlayerPrefs.GetString(Play.SaveKey));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, true)]
    [InlineData(RuntimePlatform.IPhonePlayer, false)]
    public void PauseStopsTheRoundUntilResumed(RuntimePlatform platform, bool backKeyPauses)
    {
        Play.Boot(platform);
        Play.Run("click TapToPlay", "click Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("PausePopup"));
        Assert.Null(Play.Find("Pause"));
        Play.Run("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Play.Find("Pause"));
        // After resuming, the back key opens the pause popup only on Android.
        Play.Run("back");
        Assert.Equal(backKeyPauses, Play.Find("PausePopup") != null);
    }

    [Fact]
    public void CarouselSellsACharacterForDiamonds()
    {
        // Starting from 60 diamonds, the page reached by scrolling -820 is too dear, while buying
        // the Orc after scrolling -570 leaves 10 diamonds, so the Orc costs 50 and becomes the
        // player.
        Play.Boot(save: "{\"totalSession\":{\"numOfDiamonds\":60},\"unlockedUnits\":[0],\"dataNumber\":1}");
        Assert.NotNull(Play.Find("Start"));
        Play.Run("scroll -820", "frames 1");
        Assert.NotNull(Play.Find("NotEnoughDiamonds"));
        Assert.Null(Play.Find("Buy"));
        Play.Run("scroll -570", "frames 1", "click Buy");
        Assert.Equal("Orc(Clone)", Game.GetInstance().LocalPlayer.gameObject.name);
        Assert.True(GameDataManager.GetInstance().IsUnlocked(Unit.Orc));
        Assert.Equal(10, GameDataManager.GetInstance().TotalDiamondsCollected);
    }

    [Fact]
    public void TapsCountTowardsATapCharacterAndAreSavedAfterASecond()
    {
        // With 98 of the 100 taps the Bat needs, two taps clear the lock; the save still holds 98
        // after 20 frames and 100 after 35, so taps are written with a delay.
        Play.Boot(save: "{\"unlockedUnits\":[0],\"totalTapped\":98,\"dataNumber\":1}");
        Play.Run("scroll -2070", "frames 1");
        Assert.NotNull(Play.Find("NotEnoughTaps"));
        Assert.Equal("2", Play.Text("TapsLeft"));
        Play.Run("click Tap", "click Tap");
        Assert.Equal("0", Play.Text("TapsLeft"));
        Assert.Null(Play.Find("NotEnoughTaps"));
        Play.Run("frames 20");
        Assert.Contains("\"totalTapped\":98", PlayerPrefs.GetString(Play.SaveKey));
        Play.Run("frames 15");
        Assert.Contains("\"totalTapped\":100", PlayerPrefs.GetString(Play.SaveKey));
        Play.Run("click Buy");
        Assert.Equal("Bat(Clone)", Game.GetInstance().LocalPlayer.gameObject.name);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "ACHIEVEMENT_ID_TOTALGOLDENEGG")]
    [InlineData(RuntimePlatform.IPhonePlayer, "totalgoldenegg")]
    public void AchievementsAreReportedAtTheRoundsEndAndShown(RuntimePlatform platform, string id)
    {
        // One golden egg already saved puts the three golden egg achievements at 100%, 10% and 1%,
        // that is 1 of 1, 10 and 100; Android reports them under upper-case ids and iPhone under
        // lower-case ones.
        Play.Boot(platform, save: "{\"totalSession\":{\"numOfGoldEggsCollected\":1},\"unlockedUnits\":[0],\"dataNumber\":1}");
        Play.Run("click TapToPlay");
        Play.Die();
        var shown = Play.Run("click Retry", "frames 2", "click Social");
        Assert.Contains("achievement " + id + "1 100%", shown);
        Assert.Contains("achievement " + id + "10 10%", shown);
        Assert.Contains("achievement " + id + "100 1%", shown);
    }
}
