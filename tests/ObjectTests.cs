/*
 * Each test builds level 1 or the menu through the host and reads the components it finds by path,
 * checking what the level's objects have done by the first frame or after a wait. The colour
 * chooser test listens on a static event and removes its listener again before asserting.
 */
using EasyMobile.Demo;
using UnityEngine;
using Xunit;

/// <summary>
/// The level objects and the demo component, in the example's scenes.
/// </summary>
public class ObjectTests : EngineTest
{
    [Fact]
    public void OnlyThePlayerEnteringAZoneSlowsOrRestoresTime()
    {
        Level(1);
        // The bike itself entering slowZone leaves timeScale at 1; only bike/rider slows time to
        // 0.3, and speedZone brings it back to 1.
        Run("touch bike slowZone");
        Assert.Equal(1f, Time.timeScale);
        Run("touch bike/rider slowZone");
        Assert.Equal(0.3f, Time.timeScale);
        Run("touch bike/rider speedZone");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TntPushesBoxesAwayLessWithDistance()
    {
        Level(1);
        Vector2 near = Find("box1").GetComponent<Rigidbody2D>().velocity;
        Vector2 far = Find("box2").GetComponent<Rigidbody2D>().velocity;
        // By the first frame the TNT has pushed box1 straight along x and box2 straight up, and
        // the nearer box moves faster.
        Assert.True(near.x > 0 && near.y == 0);
        Assert.True(far.y > 0 && far.x == 0);
        Assert.True(near.magnitude > far.magnitude);
    }

    [Fact]
    public void SpiderTurnsClockwiseEveryPhysicsStep()
    {
        Level(1);
        Rigidbody2D spider = Find("spider").GetComponent<Rigidbody2D>();
        float rotation = spider.rotation;
        Run("wait 1");
        // One second of steps lowers the rotation by 600, checked to one decimal place.
        Assert.Equal(rotation - 600, spider.rotation, 1);
    }

    [Fact]
    public void SnowGoesOnTheSnowSortingLayer()
    {
        Level(1);
        Assert.Equal("snow", Find("snow").GetComponent<Renderer>().sortingLayerName);
    }

    /// <summary>
    /// Each listed width has its own x and y; a width not listed, such as 1000, leaves the camera
    /// at 0, 0, and z is -10 in every row.
    /// </summary>
    [Theory]
    [InlineData(480, 4.5f, 2f)]
    [InlineData(800, 6.5f, 4f)]
    [InlineData(854, 5f, 6f)]
    [InlineData(1024, 7f, 6f)]
    [InlineData(1280, 9.8f, 10f)]
    [InlineData(1000, 0f, 0f)]
    public void CameraIsPlacedByTheScreenWidth(int width, float x, float y)
    {
        Host.Start(width);
        Application.LoadLevel("level1");
        EngineLoop.Frame();
        Vector3 position = Find("Main Camera").transform.localPosition;
        Assert.Equal((x, y, -10f), (position.x, position.y, position.z));
    }

    [Fact]
    public void BackgroundMusicIsKeptAcrossSceneLoads()
    {
        Host.Start(1280);
        GameObject music = Find("music");
        Run("click play", "click chapterSelect/chapter1", "click levelSelectChapter1/panel/1");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.Same(music, Find("music"));
        Run("key Escape", "wait 0.1");
        // Back in the menu only one object named music exists, the kept one, so returning adds no
        // second one.
        Assert.Same(music, Assert.Single(EngineLoop.Objects, o => o.name == "music"));
    }

    [Fact]
    public void ColorChooserClickRaisesItsImageColour()
    {
        Host.Start(1280);
        Color? chosen = null;
        System.Action<Color> listener = color => chosen = color;
        ColorChooser.colorSelected += listener;
        Run("click colorChooser");
        // The listener comes off the static event before asserting, so it does not stay attached
        // for later tests.
        ColorChooser.colorSelected -= listener;
        Assert.Equal(new Color(1, 0.5f, 0), chosen);
    }
}
