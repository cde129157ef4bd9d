/*
 * Prefs set before Host.Start decide what the menu it builds shows; each test then clicks through
 * the menu by path and checks which screens are active, the prefs written, the level loaded and
 * the calls recorded on the Android side. Clicks on a locked level or a locked bike are checked to
 * change nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main menu, driven through the example's scene and commands.
/// </summary>
public class MenuTests : EngineTest
{
    [Fact]
    public void MenuOpensWithTotalPointsSavedSoundAndFreeGold()
    {
        PlayerPrefs.SetInt("totalScore", 1500);
        PlayerPrefs.SetInt("soundOnOff", 0);
        Host.Start(1280);
        // The label shows its fixed prefix followed by the saved total of 1500.
        Assert.Equal("总分: 1500", Find("MainMenu").GetComponent<MainMenuScript>().TotalPointsText.text);
        // A saved soundOnOff of 0 leaves the toggle off.
        Assert.False(Find("soundOnOff").GetComponent<Toggle>().isOn);
        Assert.NotNull(Find("freeGold"));
        Assert.Null(Find("acquireFreeGoldText"));
    }

    [Fact]
    public void SoundIsOnAtFirstRunAndTheToggleTurnsMenuMusicAndLevelOff()
    {
        // The closing wait 0.1 lets frames run in the newly loaded level before its audio is
        // checked.
        string[] toLevelOne = { "click play", "click chapterSelect/chapter1", "click levelSelectChapter1/panel/1", "wait 0.1" };
        Host.Start(1280);
        AudioSource music = Find("music").GetComponent<AudioSource>();
        Run(toLevelOne);
        // With no soundOnOff pref saved, the menu music and the level's SceneController audio are
        // both enabled.
        Assert.True(music.enabled);
        Assert.True(Find("SceneController").GetComponent<AudioSource>().enabled);
        // Back in the menu, the toggle saves 0 and disables both the kept music and the menu's own
        // audio; the next level then starts with its audio disabled too.
        Run("key Escape", "wait 0.1", "click soundOnOff");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
        Assert.False(music.enabled);
        Assert.False(Find("MainMenu").GetComponent<AudioSource>().enabled);
        Run(toLevelOne);
        Assert.False(Find("SceneController").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void PlayChapterBackAndBikeSelectNavigate()
    {
        Host.Start(1280);
        Run("click play");
        Assert.NotNull(Find("chapterSelect"));
        // Each menu screen hides the one it came from, so play is not found while chapterSelect
        // shows.
        Assert.Null(Find("play"));
        Run("click chapterSelect/chapter2");
        Assert.NotNull(Find("levelSelectChapter2"));
        Assert.Null(Find("chapterSelect"));
        Run("click back");
        Assert.NotNull(Find("play"));
        Assert.Null(Find("levelSelectChapter2"));
        Run("click bikeSelect");
        Assert.NotNull(Find("bikeSelectMenu"));
        // With no saved total, the bike menu's label shows 0.
        Assert.Equal("总分: 0", TextAt("totalPoints").text);
    }

    [Fact]
    public void PassedLevelsUnlockAndScrollAndALockedLevelIsIgnored()
    {
        PlayerPrefs.SetInt("level1", 1);
        PlayerPrefs.SetInt("level2", 1);
        Host.Start(1280);
        Run("click play", "click chapterSelect/chapter1");
        // With levels 1 and 2 passed, level 3 opens, one past the last passed, while level 4 keeps
        // its lock.
        Assert.Null(Find("levelSelectChapter1/panel/3/lock"));
        Assert.NotNull(Find("levelSelectChapter1/panel/4/lock"));
        // For these saved levels the panel is scrolled to x 1862.36.
        Assert.Equal(1862.36f, Find("levelSelectChapter1/panel").transform.localPosition.x);
        Run("click levelSelectChapter1/panel/4");
        // Clicking a locked level leaves the main menu loaded.
        Assert.Equal("mainmenu", Application.loadedLevelName);
        Run("click levelSelectChapter1/panel/3");
        Assert.Equal("level3", Application.loadedLevelName);
    }

    [Fact]
    public void ChapterTwoUnlocksOneLevelPastEachPassedOneFromLevelEighteen()
    {
        PlayerPrefs.SetInt("level18", 1);
        PlayerPrefs.SetInt("level19", 1);
        Host.Start(1280);
        // With levels 18 and 19 passed in chapter two, level 20 opens and 21 stays locked.
        Run("click play", "click chapterSelect/chapter2", "click levelSelectChapter2/panel/21");
        Assert.Equal("mainmenu", Application.loadedLevelName);
        Run("click levelSelectChapter2/panel/20");
        Assert.Equal("level20", Application.loadedLevelName);
    }

    [Fact]
    public void BikesUnlockByTotalPointsAndALockedBikeIsIgnored()
    {
        PlayerPrefs.SetInt("totalScore", 6000);
        Host.Start(1280);
        Run("click bikeSelect");
        // 6000 points unlock bike2 but not bike3.
        Assert.Null(Find("bikeSelectMenu/panel/bike2/lock"));
        Assert.NotNull(Find("bikeSelectMenu/panel/bike3/lock"));
        Run("click bikeSelectMenu/panel/bike3");
        // Clicking the locked bike3 leaves selectedBike at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedBike"));
        Run("click bikeSelectMenu/panel/bike2");
        Assert.Equal(2, PlayerPrefs.GetInt("selectedBike"));
        // The selected mark moves from bike1 to bike2.
        Assert.NotNull(Find("bikeSelectMenu/panel/bike2/selected"));
        Assert.Null(Find("bikeSelectMenu/panel/bike1/selected"));
    }

    [Fact]
    public void TheSavedBikeScrollsThePanelOnceAndThePlayerScrollsOn()
    {
        PlayerPrefs.SetInt("selectedBike", 3);
        Host.Start(1280);
        Run("click bikeSelect", "wait 0.1");
        Transform panel = Find("bikeSelectMenu/panel").transform;
        // After a frame the saved bike 3 has scrolled the panel to x -234.5015.
        Assert.Equal(-234.5015f, panel.localPosition.x);
        // A hand-set -50 survives the next frames, so the scroll to the saved bike happens only
        // once.
        panel.localPosition = new Vector3(-50, 0, 0);
        Run("wait 0.1");
        Assert.Equal(-50f, panel.localPosition.x);
    }

    [Fact]
    public void FreeGoldAsksForTheVideoAndOnlyTheCallbackAddsPoints()
    {
        Host.Start(1280);
        Run("click freeGold");
        // The click only requests a rewarded video; points come with the MainMenu callback, 0 +
        // 500.
        Assert.Contains("showReward(0)", AndroidJavaObject.calls);
        Assert.Equal(0, PlayerPrefs.GetInt("totalScore"));
        Run("send MainMenu getFreeGoldCall ok");
        Assert.Equal(500, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void EscapeTwiceWithinTwoSecondsExits()
    {
        Host.Start(1280);
        // Escapes three seconds apart do not exit; a third right after the second, within two
        // seconds of it, calls onExit on the Android side.
        Run("key Escape", "wait 3", "key Escape");
        Assert.DoesNotContain("onExit()", AndroidJavaObject.calls);
        Run("key Escape");
        Assert.Contains("onExit()", AndroidJavaObject.calls);
    }
}
