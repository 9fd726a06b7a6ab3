using UnityEngine;
using Xunit;

// Programs and features, the virus scan and the forensic question (J15 to J17).
public class ProgramsTests
{
    static bool Active(string name) => Play.Find(name).activeSelf;

    // J15: Yes uninstalls only the last program chosen; the unwanted one scores 10 and fix 12, the
    // needed one costs 10 and penalty 2.
    [Fact]
    public void UninstallScoresByProgram()
    {
        Play.Start();
        Play.Do("click Icon Control Panel", "click Link Programs and Features", "click Media Player", "click Coupon Toolbar", "click Uninstall");
        Assert.Equal("Are you sure you want to uninstall Coupon Toolbar?", Play.Text("Uninstall Question"));
        Transform panel = Play.Find("Uninstall Panel").transform;
        Assert.Equal(panel.parent.childCount - 1, panel.GetSiblingIndex());
        Play.Do("click Yes");
        Assert.False(Active("Coupon Toolbar") || Active("Uninstall Panel"));
        Assert.True(Active("Media Player"));
        Play.Do("click Security Updates", "click Uninstall", "click Yes", "wait 5.1");
        Assert.Equal("0 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 12") && Active("Penalty 2"));
    }

    // J16: a scan of 8 to 14 s, not restarted by a second press, finds the two threats; removing them
    // scores 10 and fix 10 once, and the next scan finds none.
    [Fact]
    public void ScanFindsAndRemovesThreats()
    {
        Play.Start();
        Play.Do("click Icon Windows Settings", "click Tab Security", "click Virus Protection Button", "click Quick Scan", "wait 7.5", "click Quick Scan");
        Assert.True(Active("Scanning Panel"));
        Assert.InRange(Play.Get<UnityEngine.UI.Image>("Scan Countdown").fillAmount, 0.5f, 1f);
        Play.Do("wait 6.6");
        Assert.True(Active("Threats Panel"));
        Assert.Equal("Trojan:Win32/Placeholder.A\nBackdoor:Win32/Placeholder.B", Play.Text("Current Threats"));
        Assert.Equal("2 were detected.", Play.Text("Threat Count"));
        Assert.Matches(@"^Scan lasted (8|9|1[0-4]) seconds$", Play.Text("Scan Time"));
        Play.Do("click Quick Scan", "wait 15");
        Assert.Equal("Trojan:Win32/Placeholder.A\nBackdoor:Win32/Placeholder.B", Play.Text("Current Threats"));
        Play.Do("click Remove Threats", "click Quick Scan", "wait 15", "click Remove Threats");
        Assert.True(Active("No Threats Panel"));
        Assert.Equal("0 were detected.", Play.Text("Threat Count"));
        Play.Do("wait 5.1");
        Assert.Equal("10 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 10"));
    }

    // J17: an empty answer does nothing, any answer shows the saved panel for 5 s, and only "dwalker"
    // scores 10 and fix 9, once.
    [Fact]
    public void ForensicAnswerScoresOnce()
    {
        Play.Start();
        Play.Do("click Forensic Question 1", "click Save");
        Assert.False(Active("Saved"));
        Play.Do("type FQAnswer DWalker", "click Save");
        Assert.True(Active("Saved"));
        Play.Do("wait 5.1");
        Assert.False(Active("Saved"));
        Play.Do("type FQAnswer dwalker", "click Save", "click Save", "wait 5.1");
        Assert.Equal("10 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 9"));
    }
}
