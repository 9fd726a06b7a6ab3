using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Windows, taskbar, dragging, the right-click menu, panel navigation and the keys (J2 to J6).
public class DesktopTests
{
    static bool Active(string name) => Play.Find(name).activeSelf;

    // J2: a left click opens the window on top with its taskbar entry; minimize keeps the entry,
    // close hides it except for the pinned entries 0 and 1; a right click opens nothing.
    [Fact]
    public void AppsOpenMinimizeAndClose()
    {
        Play.Start();
        Play.Do("right Icon Control Panel");
        Assert.False(Active("Control Panel Window"));
        Play.Do("click Icon Control Panel");
        Assert.True(Active("Control Panel Window") && Active("Taskbar Control Panel"));
        Transform window = Play.Find("Control Panel Window").transform;
        Assert.Equal(window.parent.childCount - 1, window.GetSiblingIndex());
        Play.Do("click Minimize Control Panel");
        Assert.False(Active("Control Panel Window"));
        Assert.True(Active("Taskbar Control Panel"));
        Play.Do("click Taskbar Control Panel", "click Close Control Panel", "click Icon File Explorer", "click Close File Explorer");
        Assert.False(Active("Control Panel Window") || Active("Taskbar Control Panel") || Active("File Explorer Window"));
        Assert.True(Active("Taskbar File Explorer") && Active("Taskbar Internet Explorer"));
    }

    // J3: a drag moves the window by the delta over the canvas scale, a drop outside the canvas puts
    // it back, the press of a drag or a click brings it to the front, and a file dropped on a slot
    // snaps onto it.
    [Fact]
    public void WindowsDragAndFilesDrop()
    {
        Play.Start();
        Play.Find("Canvas").GetComponent<Canvas>().scaleFactor = 2;
        Play.Do("click Icon Windows Settings", "click Icon Task Manager", "drag Windows Settings Window 100 50");
        RectTransform window = (RectTransform)Play.Find("Windows Settings Window").transform;
        Assert.Equal(new Vector2(50, 25), window.anchoredPosition);
        Play.Do("drag Windows Settings Window 3000 0");
        Assert.Equal(new Vector2(0, 0), window.anchoredPosition);
        Assert.Equal(window.parent.childCount - 2, window.GetSiblingIndex());
        Assert.Equal(window.parent.childCount - 1, Play.Find("Dialogue Box").transform.GetSiblingIndex());
        Play.Do("click Task Manager Window");
        Assert.Equal(window.parent.childCount - 3, window.GetSiblingIndex());
        Play.Do("click Icon File Explorer", "click Go Documents", "drag Report.docx 30 0 Archive Slot");
        Assert.Equal(new Vector2(200, 0), ((RectTransform)Play.Find("Report.docx").transform).anchoredPosition);
    }

    // J4: the shared menu offers what each file allows; Open opens its window, deleting the flagged
    // file scores 5 and fix 6 after the 5 s delay, and the menu hides itself after 8 s.
    [Fact]
    public void RightClickMenuOpensDeletesAndHides()
    {
        Play.Start();
        Play.Do("right Forensic Question 1", "wait 7.9");
        Assert.True(Active("Context Menu"));
        Play.Do("wait 0.2");
        Assert.False(Active("Context Menu"));
        Play.Do("right Read Me");
        Assert.True(Active("Context Open") && Active("Context Properties"));
        Assert.False(Active("Context Delete"));
        Play.Do("click Context Open");
        Assert.True(Active("Read Me Window"));
        Assert.False(Active("Context Menu"));
        Play.Do("right FreeMoney.exe");
        Assert.False(Active("Context Open"));
        Play.Do("click Context Delete", "wait 5");
        Assert.False(Active("FreeMoney.exe"));
        Assert.True(Active("Fix 6"));
        Assert.Equal("5 out of 100 points received", Play.Text("Points Received"));
    }

    // J5: control panel pages keep one page open and show its path button with its name; each path
    // button click activates its page once, however often it was clicked before.
    [Fact]
    public void ControlPanelNavigatesWithoutDoublingCalls()
    {
        Play.Start();
        Play.Do("click Icon Control Panel", "click Link User Accounts");
        Assert.True(Active("User Accounts"));
        Assert.False(Active("Control Panel Home"));
        Assert.Equal("User Accounts", Play.Text("Path User Accounts Text"));
        for (int i = 0; i < 20; i++)
        {
            Play.Do("click Path User Accounts");
        }
        Assert.Equal(21, Play.Get<ControlPanelManager>("Control Panel Window").previousPanels.Count);
        Play.Do("click Path Control Panel", "click Link Programs and Features");
        Assert.True(Active("Programs and Features") && Active("Path Programs and Features"));
        Assert.False(Active("User Accounts") || Active("Path User Accounts"));
    }

    // J5: file explorer folders, admin tools and Windows Security pages each keep one page open.
    [Fact]
    public void ExplorerToolsAndSecurityPagesSwitch()
    {
        Play.Start();
        Play.Do("click Icon File Explorer", "click Go Users");
        Assert.True(Active("Users Folder"));
        Assert.False(Active("Desktop Folder"));
        Play.Do("click Go Desktop", "click Go Desktop");
        Assert.True(Active("Desktop Folder"));
        Assert.False(Active("Users Folder"));
        Play.Do("click Icon Local Security Policy", "click Tree Account Lockout Policy");
        Assert.True(Active("Account Lockout Policy"));
        Assert.False(Active("Password Policy"));
        Play.Do("click Icon Windows Settings", "click Tab Security", "click Virus Protection Button");
        Assert.True(Active("Virus Protection"));
        Assert.False(Active("Security Home"));
    }

    // J5: a tab shows its page and keeps the active colour; hover colours only the others.
    [Fact]
    public void TabsSwapPagesAndColours()
    {
        Play.Start();
        TabGroup group = Play.Get<TabGroup>("Settings Tabs");
        Play.Do("click Icon Windows Settings", "hover Tab Security");
        Assert.Equal(group.tabHover, Play.Get<Image>("Tab Security").color);
        Play.Do("click Tab Security", "leave Tab Security", "hover Tab Security");
        Assert.True(Active("Security Page"));
        Assert.False(Active("System Page"));
        Assert.Equal(group.tabActive, Play.Get<Image>("Tab Security").color);
        Play.Do("hover Tab System");
        Assert.Equal(group.tabHover, Play.Get<Image>("Tab System").color);
        Play.Do("leave Tab System");
        Assert.Equal(group.tabIdle, Play.Get<Image>("Tab System").color);
    }

    // J5: the start button toggles the start menu, the user list is shown and hidden (an object
    // already so doesn't stop the rest of a list), and a lesson button's hover swaps its sprite and
    // shows its info until the pointer leaves.
    [Fact]
    public void ListsToggleAndLessonButtonsHighlight()
    {
        Play.Start();
        Play.Do("click Start Button");
        Assert.True(Active("Start Menu"));
        Play.Do("click Start Button");
        Assert.False(Active("Start Menu"));
        Play.Do("click Icon File Explorer", "click Go Users", "click Collapse Users");
        Assert.False(Active("User Directories"));
        Play.Do("click Expand Users");
        Assert.True(Active("User Directories"));
        GameObject on = new GameObject("On"), off = new GameObject("Off");
        off.SetActive(false);
        ActivateDeactivateObjs lists = on.AddComponent<ActivateDeactivateObjs>();
        lists.activateObjs.AddRange(new[] { on, off });
        lists.ActivateOnly();
        Assert.True(off.activeSelf);
        off.SetActive(false);
        lists.deactivateObjs.AddRange(new[] { off, on });
        lists.DeactivateOnly();
        Assert.False(on.activeSelf);
        Play.Do("click Icon Lesson Manager", "hover Lesson 3");
        Assert.Equal("Lesson Button Highlight", Play.Get<Image>("Lesson 3").sprite.name);
        Assert.True(Active("Lesson 3 Info"));
        Play.Do("leave Lesson 3");
        Assert.Equal("Lesson Button", Play.Get<Image>("Lesson 3").sprite.name);
        Assert.False(Active("Lesson 3 Info"));
    }

    // J6: Escape shows the menu on top and hides it again; Tab focuses each field in turn and wraps,
    // and goes on from a clicked field.
    [Fact]
    public void EscapeTogglesMenuAndTabMovesFocus()
    {
        Play.Start();
        Play.Do("key Escape");
        Transform menu = Play.Find("Menu").transform;
        Assert.True(menu.gameObject.activeSelf);
        Assert.Equal(menu.parent.childCount - 1, menu.GetSiblingIndex());
        Play.Do("key Escape");
        Assert.False(menu.gameObject.activeSelf);
        Play.Find("Unique ID Panel").SetActive(true);
        Play.Do("key Tab");
        Assert.Equal("UID1", EngineHost.Selected.name);
        Play.Do("key Tab", "key Tab", "key Tab");
        Assert.Equal("UID1", EngineHost.Selected.name);
        Play.Do("click UID2");
        Assert.Equal("UID2", EngineHost.Selected.name);
        Play.Do("key Tab");
        Assert.Equal("UID3", EngineHost.Selected.name);
        Play.Do("key Tab");
        Assert.Equal("UID1", EngineHost.Selected.name);
    }
}
