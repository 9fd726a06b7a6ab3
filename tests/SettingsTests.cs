using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Volume, clock, screen shape, scenes and the certificate (J7 to J11).
public class SettingsTests
{
    static bool[] Bars(string prefix) => Enumerable.Range(1, 3).Select(i => Play.Find(prefix + " " + i).activeSelf).ToArray();

    // J7: the icon opens and closes the panel; the slider sets the volume and the bars of both icons.
    [Fact]
    public void VolumeSliderSetsVolumeAndBars()
    {
        Play.Start();
        Play.Do("click Volume Icon", "slide VolumeSlider 0.5");
        Assert.Equal(0.5f, Play.Get<AudioSource>("Audio").volume);
        Assert.Equal(new[] { true, true, false }, Bars("Bar"));
        Assert.Equal(new[] { true, true, false }, Bars("Slider Bar"));
        Play.Do("slide VolumeSlider 0");
        Assert.Equal(new[] { false, false, false }, Bars("Bar"));
        Play.Do("slide VolumeSlider 0.2");
        Assert.Equal(new[] { true, false, false }, Bars("Slider Bar"));
        Play.Do("slide VolumeSlider 0.7");
        Assert.Equal(new[] { true, true, true }, Bars("Bar"));
        Play.Do("click Volume Icon");
        Assert.False(Play.Find("Volume Panel").activeSelf);
    }

    // J8: the clock, the start day and date, both running times, and the report time on a 24-hour clock.
    [Fact]
    public void ClockAndReportTimes()
    {
        Play.Start();
        Play.Do("wait 65");
        Assert.Matches(@"^\d\d:\d\d [AP]M<br>\d\d/\d\d/\d{4}$", Play.Text("Clock Text"));
        Assert.Equal(System.DateTime.UtcNow.DayOfWeek.ToString(), Play.Text("Start Day"));
        Assert.Equal(System.DateTime.UtcNow.Day.ToString(), Play.Text("Start Date"));
        Assert.EndsWith("Image Running Time: 00:01:05", Play.Text("Image Running Time"));
        Assert.EndsWith("Team Running Time: 00:01:05", Play.Text("Team Running Time"));
        string hour = System.DateTime.UtcNow.ToString("HH");
        Play.Do("click Score Report");
        Match shown = Regex.Match(Play.Text("Report Generated"), @"Report Generated At: \d{4}/\d+/\d+ (\d\d):\d\d:\d\d UTC$");
        Assert.True(shown.Success);
        Assert.Contains(shown.Groups[1].Value, new[] { hour, System.DateTime.UtcNow.ToString("HH") });
    }

    // J9: a 4:3 screen is letterboxed and a 21:9 one pillarboxed to 16:9.
    [Fact]
    public void CameraKeepsSixteenByNine()
    {
        try
        {
            EngineHost.SetScreen(1024, 768);
            Play.Start();
            Rect rect = Play.Get<Camera>("Main Camera").rect;
            Assert.Equal((0f, 0.125f, 1f, 0.75f), (rect.x, rect.y, rect.width, rect.height));
            EngineHost.SetScreen(2560, 1080);
            Play.Start();
            rect = Play.Get<Camera>("Main Camera").rect;
            Assert.Equal((0.125f, 0f, 0.75f, 1f), (rect.x, rect.y, rect.width, rect.height));
        }
        finally
        {
            EngineHost.SetScreen(1920, 1080);
        }
    }

    // J10: Restart loads the desktop afresh, the scene loaders go to the certificate and back, and
    // Quit ends the run.
    [Fact]
    public void RestartScenesAndQuit()
    {
        Play.Start();
        Play.Do("right FreeMoney.exe", "click Context Delete", "click Icon Control Panel", "wait 5");
        Assert.Equal("5 out of 100 points received", Play.Text("Points Received"));
        Play.Do("key Escape", "click Restart");
        Assert.Equal("0 out of 100 points received", Play.Text("Points Received"));
        Assert.False(Play.Find("Control Panel Window").activeSelf);
        Play.Do("click Certificate");
        Assert.NotNull(Play.Find("Exporter"));
        Play.Do("click Back To Desktop");
        Assert.NotNull(Play.Find("Taskbar"));
        Play.Do("key Escape", "click Quit");
        Assert.True(EngineHost.QuitRequested);
    }

    // J11: Space writes a PNG of the render texture's size into the desktop folder.
    [Fact]
    public void SpaceExportsCertificatePng()
    {
        string home = Environment.GetEnvironmentVariable("HOME");
        string temp = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Environment.SetEnvironmentVariable("HOME", temp);
            Directory.CreateDirectory(Path.Combine(temp, "Desktop"));
            Play.Start(2);
            Play.Do("key Space");
            string file = Directory.GetFiles(Path.Combine(temp, "Desktop")).Single();
            Assert.Matches(@"snap_1155x892_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png$", file);
            byte[] png = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
            Assert.Equal(1155, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
            Assert.Equal(892, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
            Directory.Delete(temp, true);
        }
    }
}
