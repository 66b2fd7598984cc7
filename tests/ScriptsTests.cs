/*
 * Loads each small script into the host, drives it with frames, clicks, calls and text edits, and
 * checks the printed lines or the Screen settings it leaves behind.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The small scripts: splash, title, scene buttons, label flippers, widgets, offline time, saving.
/// </summary>
public class ScriptsTests
{
    [Fact]
    public void SplashLoadsScene1AfterItsSecondsAndNotBefore()
    {
        // Nothing loads after 249 frames; the scene load is printed within the next two.
        string output = HostRun.Run("add ChangeAfter5s\nframes 249\ntext marker before\ntext marker\nframes 2\n");
        Assert.Equal("before\nscene: 1\n", output);
    }

    [Fact]
    public void TitleBeginsOrQuits()
    {
        Assert.Equal("scene: 2\nquit\n", HostRun.Run("add Begin\nframes 1\nclick Begin.begin\nclick Begin.quit\n"));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        Assert.Equal("scene: createchar\n", HostRun.Run("add to_createchar\nframes 1\nclick Button\n"));
        Assert.Equal("scene: gamelogoin\n", HostRun.Run("add to_gamelogoin\nframes 1\nclick Button\n"));
        // A name with a space is quoted.
        Assert.Equal("scene: gamesetting\n", HostRun.Run("add to_gamesetting\nframes 1\nclick \"Button 4\"\n"));
    }

    [Fact]
    public void LoginButtonLoadsScenes2()
    {
        Assert.Equal("scene: Scenes2\n", HostRun.Run("add logingame\nframes 1\nclick logingame\n"));
    }

    [Theory]
    [InlineData("PauseFight", "暂停", "战斗")]
    [InlineData("NotStopChange", "连续", "单次")]
    [InlineData("AutoLevelUpShow", "自动升级", "手动升级")]
    public void ChangeCharFlipsBetweenTwoWords(string script, string first, string second)
    {
        // Each call swaps the two words, and any other text becomes the first word.
        string output = HostRun.Run($"add {script}\ntext {script}/0 {first}\ncall {script} ChangeChar\ntext {script}/0\n"
            + $"call {script} ChangeChar\ntext {script}/0\ntext {script}/0 other\ncall {script} ChangeChar\ntext {script}/0\n");
        Assert.Equal($"{second}\n{first}\n{first}\n", output);
    }

    [Fact]
    public void CloseLaterHidesAfterItsSeconds()
    {
        // Still shown after 49 frames, hidden after the 50th.
        Assert.Equal("true\ntrue\nfalse\n", HostRun.Run("add CloseLater\nactive CloseLater\nframes 49\nactive CloseLater\nframes 1\nactive CloseLater\n"));
    }

    [Fact]
    public void ClockShowsLocalTime()
    {
        string shown = HostRun.Run("add TimeManager\nframes 1\ntext TimeManager.timeText\n").Trim();
        DateTime time = DateTime.ParseExact(shown, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        // The shown time must lie 0 to 5 seconds before the test's own clock.
        Assert.InRange((DateTime.Now - time).TotalSeconds, 0, 5);
    }

    [Fact]
    public void SliderSetsTheVolume()
    {
        // The slider's value reaches the volume after one frame.
        Assert.Equal("0.3\n", HostRun.Run("add set\nvalue set.volumeSlider 0.3\nframes 1\nget set asound.volume\n"));
    }

    [Fact]
    public void MoverGoesRightThenAlsoDownFrom223()
    {
        // x grows by 1 a frame, reaching 5 after five frames and 224 after 224; by then y has
        // fallen by 2.
        Assert.Equal("{\"x\":5.0,\"y\":0.0,\"z\":0.0}\n{\"x\":224.0,\"y\":-2.0,\"z\":0.0}\n",
            HostRun.Run("add move\nframes 5 1\nget move transform.position\nframes 219 1\nget move transform.position\n"));
    }

    [Fact]
    public void OrientationCannotRotate()
    {
        HostRun.Run("add CellphoneOrientation\n");
        // The orientation stays on auto rotation, yet all four autorotate flags are off.
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        Assert.False(Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight || Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
    }

    [Fact]
    public void OfflineTimeCountsFromThePauseAcrossRestarts()
    {
        string folder = HostRun.NewFolder();
        // Pausing and then waiting a second gives 1 to 3 seconds. A later run on the same folder
        // still counts from that pause, so its value is no smaller. A new folder gives under a
        // second.
        double first = double.Parse(HostRun.Run("add OfflineMgr\npause\nwait 1\ncall OfflineMgr GetOfflineTime\n", folder), CultureInfo.InvariantCulture);
        double again = double.Parse(HostRun.Run("add OfflineMgr\ncall OfflineMgr GetOfflineTime\n", folder), CultureInfo.InvariantCulture);
        Assert.InRange(first, 1, 3);
        Assert.InRange(again, first, first + 10);
        Assert.InRange(double.Parse(HostRun.Run("add OfflineMgr\ncall OfflineMgr GetOfflineTime\n"), CultureInfo.InvariantCulture), 0, 1);
    }
}
