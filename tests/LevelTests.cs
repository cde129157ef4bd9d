/*
 * Each test loads a level through the Level helper, or reaches one by clicking through the menu,
 * then drives it with typed commands such as press, release, wait, touch, click, ad and send. It
 * then checks what the scene shows by path, the saved prefs, the loaded level's name, the time
 * scale or the last call recorded on the Android side. Paths go through GameObject.Find, which
 * finds only objects active in the hierarchy, so a null result means a panel is hidden or gone.
 * The panels shown at the end of a run are all found under the one parent named by Panels.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A level, driven through the example's level scene and commands.
/// </summary>
public class LevelTests : EngineTest
{
    /// <summary>
    /// Find matches a path from its last part up through the parents, and the first part need not
    /// be a root, so "gamecompleteObject/levelComplete" finds levelComplete whenever its parent has
    /// that name.
    /// </summary>
    private const string Panels = "gamecompleteObject/";

    [Fact]
    public void ClockStartsOnTheFirstPressAndShowsMinutesSecondsHundredths()
    {
        Level(1);
        // Two seconds before any press leave the clock text empty: it starts only with the first
        // press.
        Run("wait 2");
        Assert.Equal("", TextAt("time").text);
        Run("press accelerate", "wait 65");
        // After 65 seconds the text reads 01 minutes and 05 seconds; the hundredths after the last
        // colon are not checked.
        Assert.StartsWith("01:05:", TextAt("time").text);
    }

    /// <summary>
    /// One time per band: 10 seconds give 1200, 30 give 1100, 45 give 1000 and 115 give 400; scores
    /// for the times between these are not pinned down here.
    /// </summary>
    [Theory]
    [InlineData(10, "1200")]
    [InlineData(30, "1100")]
    [InlineData(45, "1000")]
    [InlineData(115, "400")]
    public void ScoreFallsInBandsWithTheTime(int seconds, string score)
    {
        Level(1);
        Run("press accelerate", "wait " + seconds, "touch bike finish");
        Assert.Equal(score, TextAt(Panels + "finalscore/score").text);
    }

    [Fact]
    public void ControlsDriveTheBikeWhileHeld()
    {
        Level(1);
        Rigidbody2D body = Find("bike").GetComponent<Rigidbody2D>();
        // The stub body has no drag or gravity, so once the control is released the velocity stays
        // as it was, which is what the exact float comparison after another second relies on.
        Run("press accelerate", "wait 1", "release accelerate");
        float speed = body.velocity.x;
        Assert.True(speed > 0);
        Run("wait 1");
        Assert.Equal(speed, body.velocity.x);
        Run("press brake", "wait 1", "release brake");
        // A second of braking slows the bike to between 0.01 and half its speed, so it neither
        // stops nor reverses.
        Assert.InRange(body.velocity.x, 0.01f, speed / 2);
        Run("press moveBack", "wait 1", "release moveBack");
        Assert.True(body.velocity.x < 0);
        Run("press leanBack", "wait 1", "release leanBack");
        Assert.True(body.angularVelocity > 0);
        // Leaning forward is held two seconds because it must first cancel the positive spin left
        // by leaning back before the angular velocity turns negative.
        Run("press leanForward", "wait 2", "release leanForward");
        Assert.True(body.angularVelocity < 0);
    }

    /// <summary>
    /// The first two finishes, each followed by next, pass levels 1 and 2 without pressing
    /// accelerate; the third, with a video loaded, comes one second after the press.
    /// </summary>
    [Fact]
    public void WinShowsOnlyLevelCompleteSavesScoresAndUnlocksTheNextLevel()
    {
        string next = "click " + Panels + "levelComplete/menubackground/next";
        Host.Start(1280);
        Run("click play", "click chapterSelect/chapter1", "click levelSelectChapter1/panel/1");
        Run("touch bike finish", next, "touch bike finish", next);
        Run("ad loaded", "press accelerate", "wait 1", "touch bike finish", "wait 0.5");
        // Even with a video loaded, a win shows only levelComplete and neither game-over panel.
        Assert.NotNull(Find(Panels + "levelComplete"));
        Assert.Null(Find(Panels + "gameover_Adload"));
        Assert.Null(Find(Panels + "gameover_AdNotLoad"));
        Assert.Equal("1200", TextAt(Panels + "bestscore/thebestscore").text);
        Assert.Contains("audio: win", Output);
        // The total equals the 1200 of the one timed finish, though levels 1 and 2 were also
        // finished, both without a press.
        Assert.Equal(1200, PlayerPrefs.GetInt("totalScore"));
        Run("click " + Panels + "levelComplete/menubackground/mainmenu", "click play", "click chapterSelect/chapter1");
        // Passing level 3 removes level 4's lock, and clicking it then loads level4.
        Assert.Null(Find("levelSelectChapter1/panel/4/lock"));
        Run("click levelSelectChapter1/panel/4");
        Assert.Equal("level4", Application.loadedLevelName);
    }

    [Fact]
    public void SkipLevelThroughTheRewardedVideoRecordsTheLevelAndLoadsTheNext()
    {
        Level(5);
        Run("ad loaded", "touch bike ground", "click " + Panels + "gameover_Adload/menubackground/LevelSkip");
        Run("click " + Panels + "bg1/watchAd/yes");
        // calls[^1] is the last call recorded on the Android side; after yes it is the rewarded
        // video request.
        Assert.Equal("mLoadRewarVideoAds(True, scence)", AndroidJavaObject.calls[^1]);
        Run("ad rewarded", "click " + Panels + "skipLevel/watchAd/nextLevel");
        Assert.Equal("level6", Application.loadedLevelName);
        // The skipped level is recorded as passed by setting its pref to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("level5"));
    }

    /// <summary>
    /// With a video loaded the crash shows gameover_Adload with its LevelSkip button, without one
    /// it shows gameover_AdNotLoad, and in neither case levelComplete.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CrashShowsTheGameOverPanelForTheVideoState(bool videoLoaded)
    {
        Level(2);
        if (videoLoaded)
        {
            Run("ad loaded");
        }
        Run("touch bike ground");
        Assert.Equal(videoLoaded, Find(Panels + "gameover_Adload/menubackground/LevelSkip") != null);
        Assert.Equal(!videoLoaded, Find(Panels + "gameover_AdNotLoad") != null);
        Assert.Null(Find(Panels + "levelComplete"));
    }

    [Fact]
    public void PanelButtonsRepeatGoToTheMenuAndGoToTheNextLevel()
    {
        Level(2);
        GameObject bike = Find("bike");
        Run("touch bike ground", "click " + Panels + "gameover_AdNotLoad/menubackground/repeat1");
        Assert.Equal("level2", Application.loadedLevelName);
        // repeat reloads the level, so the bike is a new object, not the one found before.
        Assert.NotSame(bike, Find("bike"));
        // From the reloaded level 2, finishing and clicking next loads level 3, and a crash there
        // followed by mainmenu loads the main menu.
        Run("touch bike finish", "click " + Panels + "levelComplete/menubackground/next");
        Assert.Equal("level3", Application.loadedLevelName);
        Run("touch bike ground", "click " + Panels + "gameover_AdNotLoad/menubackground/mainmenu");
        Assert.Equal("mainmenu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeAndPressedAgainResumes()
    {
        Level(1);
        // The first click shows PauseCanvas/bg and sets timeScale to 0; the second hides it and
        // restores 1.
        Run("click pause");
        Assert.NotNull(Find("PauseCanvas/bg"));
        Assert.Equal(0, Time.timeScale);
        Run("click pause");
        Assert.Null(Find("PauseCanvas/bg"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WatchAdDialogNoReturnsToTheGameOverPanel()
    {
        Level(2);
        Run("ad loaded", "touch bike ground", "click " + Panels + "gameover_Adload/menubackground/LevelSkip");
        Assert.NotNull(Find(Panels + "bg1/watchAd"));
        // Declining the video closes the bg1 dialog and shows gameover_AdNotLoad, not the Adload
        // panel the crash had shown.
        Run("click " + Panels + "bg1/watchAd/no");
        Assert.Null(Find(Panels + "bg1"));
        Assert.NotNull(Find(Panels + "gameover_AdNotLoad"));
    }

    [Fact]
    public void DoubleGoldAsksForTheVideoAndTheCallbackAddsTheBestScoreAgain()
    {
        Level(4);
        // A finish one second after the press scores 1200 in level 4, and that is added to the
        // total.
        Run("press accelerate", "wait 1", "touch bike finish");
        Assert.Equal(1200, PlayerPrefs.GetInt("totalScore"));
        Run("click doubleGold");
        Assert.Equal("mLoadRewarVideoAds(True, scence)", AndroidJavaObject.calls[^1]);
        // The send command delivers the callback message to SceneController by name; it adds the
        // best score once more, 1200 + 1200 = 2400.
        Run("send SceneController getDoubleGoldCall");
        Assert.Equal(2400, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void EscapeLoadsTheMainMenuRunningEvenWhenPaused()
    {
        Level(5);
        // Escape works while paused: it loads the main menu and sets timeScale back to 1.
        Run("click pause", "key Escape");
        Assert.Equal("mainmenu", Application.loadedLevelName);
        Assert.NotNull(Find("MainMenu"));
        Assert.Equal(1, Time.timeScale);
    }
}
