/*
 * Builds the whole Desktop scene in code, through the Kit helpers, as one ordered sequence of
 * steps sharing this class's fields. Build's order matters: ScoreReport creates scoring and
 * reportPanel for later steps, and Windows fills windows, which is indexed by id. Taskbar creates
 * clock before ReportTimes uses it, and ContextMenu and FileExplorer come before the files and
 * accounts that use contextMenu and userDirectories. Windows, the taskbar and the start menu all
 * use the index in WindowNames as the app id.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Kit;

// The "Desktop" scene, wired as the editor holds it. Dialogue and lesson content is placeholder text.
public partial class DesktopScene
{
    /// <summary>
    /// Each name's index is its id, its cast to App.AppType and its position in windows. Other
    /// steps rely on these positions, such as windows[1] for File Explorer and windows[6] for Local
    /// Security Policy.
    /// </summary>
    static readonly string[] WindowNames = { "Internet Explorer", "File Explorer", "Task Manager", "Windows Settings", "Lesson Manager", "Control Panel", "Local Security Policy" };

    GameObject canvas;
    GameObject desktop;
    Camera mainCamera;
    ScoringSystem scoring;
    /// <summary>
    /// The DateTime here is the component added to the taskbar clock.
    /// </summary>
    DateTime clock;
    AudioSource mainAudio;
    /// <summary>
    /// This list is filled in WindowNames order by Windows.
    /// </summary>
    readonly List<GameObject> windows = new List<GameObject>();
    GameObject contextMenu;
    Button contextOpen, contextDelete, contextProperties;
    GameObject reportPanel;
    TextMeshProUGUI reportUniqueID;
    GameObject userDirectories;

    public void Build()
    {
        mainCamera = MainCamera();
        mainCamera.gameObject.AddComponent<CameraAspectRatio>();
        Ui("GameEvents", null).AddComponent<GameEvents>();
        mainAudio = Ui("Audio", null).AddComponent<AudioSource>();
        canvas = Canvas();
        desktop = Panel("Desktop", canvas);
        Size(desktop, 1920, 1080);
        // ScoreReport runs first because most later steps assign scoring.
        ScoreReport();
        Windows();
        Taskbar();
        ReportTimes();
        ContextMenu();
        DesktopFiles();
        FileExplorer();
        WindowsSettings();
        // ControlPanel must come before the three control pages that follow, which call
        // ControlPage.
        ControlPanel();
        UserAccounts();
        Programs();
        SecurityPolicy();
        Lessons();
        Menu();
        Tutorial();
        UniqueID();
        Dialogues();
    }

    // The seven app windows of App.AppType, each with its desktop icon, close and minimize buttons.
    void Windows()
    {
        Panels panels = Ui("Panels", null).AddComponent<Panels>();
        for (int id = 0; id < WindowNames.Length; id++)
        {
            string name = WindowNames[id];
            // The desktop icon carries the window's id, name and app type.
            App icon = Panel("Icon " + name, desktop).AddComponent<App>();
            icon.id = id;
            icon.appName = name;
            icon.appType = (App.AppType)id;
            // Each window starts hidden at 1000 by 700 and is registered both in windows and in
            // Panels.
            GameObject window = Panel(name + " Window", canvas, false);
            Size(window, 1000, 700);
            Label(name + " Title", window, name);
            WindowButton("Close " + name, window, App.Task.Close, id);
            WindowButton("Minimize " + name, window, App.Task.Minimize, id);
            Set(window.AddComponent<DragAndDropWindow>(), "backgroundImage", window.GetComponent<Image>());
            windows.Add(window);
            panels.panels.Add(window);
        }
        // Index 0 is Internet Explorer and index 2 is Task Manager.
        Label("No Connection", windows[0], "This page can't be displayed.");
        Label("No Tasks", windows[2], "No tasks are running.");
        // Clicking the certificate loads the scene named "Certificate".
        SceneLoader certificate = Panel("Certificate", desktop).AddComponent<SceneLoader>();
        certificate.sceneName = "Certificate";
        certificate.gameObject.AddComponent<Button>().onClick.AddPersistentListener(certificate.LoadSceneName);
    }

    /// <summary>
    /// Adds an App with a task and a window id to a new panel; this helper adds no Button of its
    /// own.
    /// </summary>
    static App WindowButton(string name, GameObject parent, App.Task task, int id)
    {
        App app = Panel(name, parent).AddComponent<App>();
        app.task = task;
        app.id = id;
        return app;
    }

    void Taskbar()
    {
        GameObject bar = Panel("Taskbar", canvas);
        // On the 1080-high canvas, y -510 puts the 60-high bar's bottom edge at -540, the canvas's
        // bottom edge.
        Size(bar, 1920, 60, 0, -510);
        TaskBar taskBar = bar.AddComponent<TaskBar>();
        ActivateDeactivateObjs startButton = Btn("Start Button", bar).gameObject.AddComponent<ActivateDeactivateObjs>();
        // The Start button toggles the start menu added to actAndDeactObjs below.
        startButton.GetComponent<Button>().onClick.AddPersistentListener(startButton.ActOrDeact);
        for (int id = 0; id < WindowNames.Length; id++)
        {
            App entry = WindowButton("Taskbar " + WindowNames[id], bar, App.Task.Open, id);
            // Only ids 0 and 1, Internet Explorer and File Explorer, start visible in the taskbar.
            entry.gameObject.SetActive(id < 2);
            taskBar.taskbarList.Add(entry);
        }
        GameObject startMenu = Panel("Start Menu", canvas, false);
        startButton.actAndDeactObjs.Add(startMenu);
        // The start menu opens the Lesson Manager (4) and the Control Panel (5).
        WindowButton("Start Lesson Manager", startMenu, App.Task.Open, 4);
        WindowButton("Start Control Panel", startMenu, App.Task.Open, 5);

        GameObject clockObject = Ui("Clock", bar);
        clock = clockObject.AddComponent<DateTime>();
        clock.dateTimeUGUI = Label("Clock Text", clockObject, "");

        AudioManager audio = Btn("Volume Icon", bar).gameObject.AddComponent<AudioManager>();
        audio.GetComponent<Button>().onClick.AddPersistentListener(audio.VolumePanel);
        audio.mainAudioSource = mainAudio;
        audio.volumePanel = Panel("Volume Panel", canvas, false);
        // Each set of bars has three panels, named 1 to 3.
        audio.volumeSpeakerBars = Bars("Bar", audio.gameObject);
        audio.sliderVolSpeakerBars = Bars("Slider Bar", Panel("Slider Icon", audio.volumePanel));
        audio.volumeSlider = Panel("VolumeSlider", audio.volumePanel).AddComponent<Slider>();
        audio.volumeSlider.value = 0.7f;
        // The slider's value is ignored here; each change calls SetVolume, which starts from 0.7.
        audio.volumeSlider.onValueChanged.AddPersistentListener(value => audio.SetVolume());
    }

    static List<GameObject> Bars(string name, GameObject parent)
    {
        List<GameObject> bars = new List<GameObject>();
        for (int i = 1; i <= 3; i++)
        {
            bars.Add(Panel(name + " " + i, parent));
        }
        return bars;
    }

    // The report lists each fix and penalty, hidden until it is earned.
    void ScoreReport()
    {
        // The points in parentheses add up to 100 over 14 fixes, which matches the "out of 100"
        // and "out of 14" labels below. The penalties add up to 30.
        string[] fixes =
        {
            "Removed unauthorized user hacker (10)", "User nyoung has a password (5)", "User asmith is not an administrator (5)",
            "User savitar is not an administrator (5)", "User cwhite is an administrator (10)", "Password history is enforced (5)",
            "Removed malicious file FreeMoney.exe (5)", "A minimum password length is set (10)", "A maximum password age is set (5)",
            "Forensic Question 1 correct (10)", "Removed the threats found by a scan (10)", "User kclark has a password (5)",
            "Removed unwanted program Coupon Toolbar (10)", "A minimum password age is set (5)"
        };
        string[] penalties = { "Removed an authorized user (5)", "Removed an authorized user's files (5)", "Removed a needed program (10)", "Disabled password complexity (10)" };
        GameObject scoringObject = Ui("Scoring System", canvas);
        scoring = scoringObject.AddComponent<ScoringSystem>();
        reportPanel = Panel("Score Report Window", canvas, false);
        Size(reportPanel, 1000, 900);
        scoring.scoringReportPanel = reportPanel;
        Label("Report Title", reportPanel, "Score Report");
        reportUniqueID = Label("Report Unique ID", reportPanel, "");
        scoring.pointsReceivedText = Label("Points Received", reportPanel, "0 out of 100 points received");
        scoring.totalSecurityFixesText = Label("Fixes Total", reportPanel, "0 out of 14 scored security issues fixed, for a gain of 0 points:");
        for (int i = 0; i < fixes.Length; i++)
        {
            // Each fix label starts hidden, and its index in securityFixesList is its position in
            // fixes.
            scoring.securityFixesList.Add(Label("Fix " + i, reportPanel, fixes[i], false));
        }
        scoring.totalPenaltiesText = Label("Penalties Total", reportPanel, "0 penalties assessed, for a loss of 0 points:");
        for (int i = 0; i < penalties.Length; i++)
        {
            scoring.penaltiesList.Add(Label("Penalty " + i, reportPanel, penalties[i], false));
        }
        Btn("Close Report", reportPanel, Hide(reportPanel));
        // The score pop-up is hidden and has an Animator, and both sounds play through the shared
        // main AudioSource.
        scoring.youScoredPanel = Panel("Score PopUp", canvas, false);
        scoring.youScoredPanel.AddComponent<Animator>();
        scoring.scoredPanelText = Label("PopUp Text", scoring.youScoredPanel, "");
        scoring.audioSource = mainAudio;
        scoring.scoreAudio = new AudioClip("Score Sound", 1f);
        scoring.alarmAudio = new AudioClip("Alarm Sound", 1f);
    }

    // The report's times come from the clock in the taskbar, so they are wired once both exist.
    void ReportTimes()
    {
        // These labels are added to the report panel but are set on the clock's fields.
        clock.startDayUGUI = Label("Start Day", reportPanel, "");
        clock.startDateUGUI = Label("Start Date", reportPanel, "");
        clock.imgRunTimeUGUI = Label("Image Running Time", reportPanel, "");
        clock.teamRunTimeUGUI = Label("Team Running Time", reportPanel, "");
        clock.reportGeneratedUGUI = Label("Report Generated", reportPanel, "");
        // The Score Report button shows the report, brings it to the front, then updates the
        // generated time.
        Btn("Score Report", desktop, Show(reportPanel), reportPanel.transform.SetAsLastSibling, clock.UpdateReportGeneratedTime);
    }

    // The menu that Escape toggles, with Quit and Restart.
    void Menu()
    {
        GameObject hotkeys = Ui("Hotkeys", null);
        GameObject menu = Panel("Menu", canvas, false);
        // Hotkeys gets the menu as its object; Restart and Quit call the Quit component on the
        // same object.
        hotkeys.AddComponent<Hotkeys>().hotKeyObjs.Add(menu);
        Quit quit = hotkeys.AddComponent<Quit>();
        Btn("Resume", menu, Hide(menu));
        Btn("Restart", menu, quit.RestartApplication);
        Btn("Quit", menu, quit.QuitApplication);
    }
}
