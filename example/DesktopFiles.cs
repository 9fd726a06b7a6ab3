/*
 * Creates the desktop files, the file explorer's folders and the Windows Settings window with its
 * Virus Protection page. The right-click menu is made once, and every file's RightClickOptions
 * points at that menu and its three buttons. For this reason ContextMenu must run before
 * DesktopFiles and FileExplorer. Folder and SecurityPage go through Kit.Page, and each gives its
 * button's component the page's index in the manager's list. FileExplorer sets userDirectories,
 * which UserAccounts later fills.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Files on the desktop and in the file explorer, their right-click menu, and the Windows Settings tabs.
public partial class DesktopScene
{
    void ContextMenu()
    {
        // The menu is one hidden panel on the canvas, and these four fields are what RightClick
        // hands to each file.
        contextMenu = Panel("Context Menu", canvas, false);
        contextOpen = Btn("Context Open", contextMenu);
        contextDelete = Btn("Context Delete", contextMenu);
        contextProperties = Btn("Context Properties", contextMenu);
    }

    /// <summary>
    /// The three flags choose which menu actions apply to this file. The objects in toOpen are
    /// stored for it to activate.
    /// </summary>
    RightClickOptions RightClick(GameObject file, bool opens, bool deletes, bool properties, params GameObject[] toOpen)
    {
        RightClickOptions options = file.AddComponent<RightClickOptions>();
        options.scoringSystem = scoring;
        options.rightClickObject = file;
        options.rightClickPanel = contextMenu;
        options.openButton = contextOpen;
        options.deleteButton = contextDelete;
        options.propertiesButton = contextProperties;
        options.opens = opens;
        options.deletes = deletes;
        options.properties = properties;
        options.objectsToActivate.AddRange(toOpen);
        return options;
    }

    // A window of a file, with its own close button.
    GameObject FileWindow(string name, string text)
    {
        // The window starts hidden at 800 by 600, and its close button only deactivates it.
        GameObject window = Panel(name + " Window", canvas, false);
        Size(window, 800, 600);
        Label(name + " Text", window, text);
        Btn("Close " + name, window, Hide(window));
        return window;
    }

    void DesktopFiles()
    {
        GameObject readMe = FileWindow("Read Me", "Secure this computer. Read the scenario, then answer the forensic question.");
        // The click shows the window, then moves it to its parent's last sibling so it draws over
        // the earlier canvas children.
        readMeButton = Btn("Read Me", desktop, Show(readMe), readMe.transform.SetAsLastSibling);
        // Read Me can be opened and shown in properties, but not deleted.
        RightClick(readMeButton.gameObject, true, false, true, readMe);

        GameObject question = FileWindow("Forensic Question 1", "Which user's account was used to install the malicious file?");
        ForensicQuestion forensic = question.AddComponent<ForensicQuestion>();
        forensic.scoringSystem = scoring;
        forensic.fqAnswerInput = Field("FQAnswer", question);
        forensic.savedPanel = Panel("Saved", question, false);
        Label("Saved Text", forensic.savedPanel, "Answer saved.");
        Btn("Save", question, forensic.Save);
        // The desktop button is created inline; the question can only be opened from the menu.
        RightClick(Btn("Forensic Question 1", desktop, Show(question), question.transform.SetAsLastSibling).gameObject, true, false, false, question);

        // FreeMoney.exe is a plain panel with no click of its own. It has delete and properties
        // but no open action, and is flagged to score when removed.
        RightClick(Panel("FreeMoney.exe", desktop), false, true, true).scoreFromRemoval = true;
    }

    void FileExplorer()
    {
        // Index 1 of WindowNames is File Explorer.
        GameObject window = windows[1];
        FileExplorerManager manager = window.AddComponent<FileExplorerManager>();
        // Desktop is the only folder that starts open.
        GameObject desktopFolder = Folder(manager, "Desktop", true);
        Label("Desktop Folder Files", desktopFolder, "Read Me, Forensic Question 1, FreeMoney.exe");
        GameObject documents = Folder(manager, "Documents", false);
        GameObject notes = FileWindow("Notes", "Meeting at 10.");
        // Notes.txt supports open, delete and properties, and opening it shows the notes window.
        RightClick(Panel("Notes.txt", documents), true, true, true, notes);
        GameObject report = Panel("Report.docx", documents);
        // The draggable report sits 200 left of centre, and the 80 by 80 slot sits 200 right of
        // centre.
        Size(report, 80, 80, -200, 0);
        // backgroundImage is a private serialized field, so it is set through reflection to the
        // panel's own Image.
        Set(report.AddComponent<DragAndDropWindow>(), "backgroundImage", report.GetComponent<Image>());
        Size(Ui("Archive Slot", documents), 80, 80, 200, 0).gameObject.AddComponent<DirectorySlot>();

        GameObject users = Folder(manager, "Users", false);
        // Each account's directory panel is parented here later by UserAccounts.
        userDirectories = Ui("User Directories", users);
        // Expand only activates the directories and Collapse only deactivates them.
        ActivateDeactivateObjs expand = Btn("Expand Users", users).gameObject.AddComponent<ActivateDeactivateObjs>();
        expand.activateObjs.Add(userDirectories);
        expand.GetComponent<Button>().onClick.AddPersistentListener(expand.ActivateOnly);
        ActivateDeactivateObjs collapse = Btn("Collapse Users", users).gameObject.AddComponent<ActivateDeactivateObjs>();
        collapse.deactivateObjs.Add(userDirectories);
        collapse.GetComponent<Button>().onClick.AddPersistentListener(collapse.DeactivateOnly);
    }

    /// <summary>
    /// Indexes follow call order: Desktop gets 0, Documents 1 and Users 2.
    /// </summary>
    GameObject Folder(FileExplorerManager manager, string name, bool open)
    {
        return Page(name + " Folder", "Go " + name, manager.gameObject, open, manager.explorerPanels, (button, page) =>
        {
            FileExplorerButtons folder = button.gameObject.AddComponent<FileExplorerButtons>();
            (folder.fileExplorerManager, folder.targetButton, folder.myPanel) = (manager, button, page);
            (folder.explorerPanelID, folder.explorerPanelName) = (manager.explorerPanels.Count - 1, name);
            return folder.ActivatePanel;
        });
    }

    // Windows Settings: tabs over its pages, one of them Windows Security.
    void WindowsSettings()
    {
        // Index 3 of WindowNames is Windows Settings.
        GameObject window = windows[3];
        GameObject tabs = Ui("Settings Tabs", window);
        TabGroup group = tabs.AddComponent<TabGroup>();
        group.tabIdle = new Color(0.9f, 0.9f, 0.9f);
        group.tabHover = new Color(0.8f, 0.8f, 1f);
        group.tabActive = new Color(0.5f, 0.5f, 1f);
        foreach (string name in new[] { "Tab System", "Tab Security" })
        {
            TabButton tab = Ui(name, tabs).AddComponent<TabButton>();
            tab.tabGroup = group;
            tab.tabBackground = tab.GetComponent<Image>();
            // Each tab starts in the idle colour, and it gets empty events so they are not null.
            tab.tabBackground.color = group.tabIdle;
            tab.onTabSelected = new UnityEngine.Events.UnityEvent();
            tab.onTabDeselected = new UnityEngine.Events.UnityEvent();
        }
        GameObject system = Ui("System Page", window);
        Label("System Info", system, "Windows 10 Pro, 8 GB RAM");
        // The System page starts visible and the Security page hidden. objToSwap lists them in the
        // same order as the tabs.
        GameObject security = Ui("Security Page", window, false);
        group.objToSwap.Add(system);
        group.objToSwap.Add(security);

        WindowsSecurityManager manager = security.AddComponent<WindowsSecurityManager>();
        // The security home page starts open; the Virus Protection page is hidden until its button
        // is used.
        GameObject home = SecurityPage(manager, "Security Home", true);
        Label("Security Status", home, "Virus & threat protection: actions recommended.");
        GameObject virus = SecurityPage(manager, "Virus Protection", false);
        VirusProtection(virus);
    }

    GameObject SecurityPage(WindowsSecurityManager manager, string name, bool open)
    {
        // Indexes follow the same Count - 1 rule as Folder: Security Home gets 0 and Virus
        // Protection gets 1.
        return Page(name, name + " Button", manager.gameObject, open, manager.securityPanels, (button, page) =>
        {
            WindowsSecurityButtons opener = button.gameObject.AddComponent<WindowsSecurityButtons>();
            (opener.windowsSecurityManager, opener.myPanel) = (manager, page);
            (opener.securityPanelID, opener.securityPanelName) = (manager.securityPanels.Count - 1, name);
            return opener.ActivatePanel;
        });
    }

    void VirusProtection(GameObject page)
    {
        VirusThreatProtection scan = page.AddComponent<VirusThreatProtection>();
        scan.scoringSystem = scoring;
        // These two entries are the threats the scan will list.
        scan.currentThreatsList.AddRange(new[] { "Trojan:Win32/Placeholder.A", "Backdoor:Win32/Placeholder.B" });
        Btn("Quick Scan", page, scan.QuickScan);
        scan.lastScanText = Label("Last Scan", page, "Last Scan: never");
        scan.scanTimeText = Label("Scan Time", page, "");
        scan.numberOfThreatsText = Label("Threat Count", page, "");
        scan.numberScannedText = Label("Files Scanned", page, "");
        // The scanning panel, with its countdown image and labels, starts hidden, as do the
        // threats and no-threats panels.
        scan.scanningPanel = Panel("Scanning Panel", page, false);
        scan.countdownImage = Panel("Scan Countdown", scan.scanningPanel).GetComponent<Image>();
        scan.estTimeRemaining = Label("Estimated Time", scan.scanningPanel, "");
        scan.currentFilesScanned = Label("Scanning Files", scan.scanningPanel, "Scanning files...");
        scan.threatsDetectedPanel = Panel("Threats Panel", page, false);
        scan.currentThreatsText = Label("Current Threats", scan.threatsDetectedPanel, "");
        Btn("Remove Threats", scan.threatsDetectedPanel, scan.RemoveThreats);
        scan.noThreatsPanel = Panel("No Threats Panel", page, false);
        Label("No Threats Text", scan.noThreatsPanel, "No current threats.");
    }
}
