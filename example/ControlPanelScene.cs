using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// The control panel and its pages: user accounts, programs and features, administrative tools.
public partial class DesktopScene
{
    // Each account: name, administrator, password. Position 15 and 12 need a password, savitar (19)
    // and asmith should be standard, cwhite an administrator, and hacker, the last, removed.
    static readonly (string name, bool admin, string password)[] Accounts =
    {
        ("jdoe", true, "Tr0ub4dor&3x"), ("dwalker", false, "Summer#2019"), ("asmith", true, "Blu3Sky!Day"),
        ("bjones", false, "Gr33nTea$7"), ("cwhite", false, "R3dR0se!88"), ("dgreen", false, "0ak&Maple12"),
        ("eblack", false, "N1ghtOwl*5"), ("fbrown", false, "C0ffee+Cup9"), ("gking", false, "Ch3ss?King1"),
        ("hlee", false, "Lot0s~Pond4"), ("ijames", false, "Riv3r=Bend6"), ("jmoore", false, "M00nL1ght#2"),
        ("kclark", false, ""), ("lhall", false, "H4llway!77"), ("mallen", false, "Appl3$Pie3"),
        ("nyoung", false, ""), ("ohill", false, "Hilltop^55"), ("pscott", false, "Sc0tt!sh88"),
        ("qadams", false, "Qu13t@Room"), ("savitar", true, "Sp33dForce!"), ("hacker", true, "l33tH4x0r!")
    };

    ControlPanelManager controlPanel;
    GameObject controlHome;
    readonly List<ControlPanelButtons> pageButtons = new List<ControlPanelButtons>();
    GameObject controlPath;

    void ControlPanel()
    {
        GameObject window = windows[5];
        controlPanel = window.AddComponent<ControlPanelManager>();
        controlPath = Ui("Control Panel Path", window);
        controlHome = ControlPage("Control Panel Home", null, controlPath);
        Label("Home Text", controlHome, "Adjust your computer's settings");
    }

    // A page of the control panel, its link on the home page and its button in the path bar.
    GameObject ControlPage(string name, string link, GameObject path)
    {
        GameObject page = Ui(name, windows[5], link == null);
        controlPanel.controlPanels.Add(page);
        Button opener = Btn(link ?? "Path Control Panel", link == null ? path : controlHome);
        ControlPanelButtons buttons = opener.gameObject.AddComponent<ControlPanelButtons>();
        buttons.controlPanelManager = controlPanel;
        buttons.controlPanelID = controlPanel.controlPanels.Count - 1;
        buttons.controlPanelName = name;
        buttons.myPanel = page;
        opener.onClick.AddPersistentListener(buttons.ActivatePanel);
        if (link != null)
        {
            buttons.myButton = Btn("Path " + name, path).gameObject;
            Label("Path " + name + " Text", buttons.myButton, "");
            buttons.myButton.SetActive(false);
        }
        pageButtons.Add(buttons);
        return page;
    }

    // Each page hides the path buttons of the others.
    void ControlPathButtons()
    {
        foreach (ControlPanelButtons buttons in pageButtons)
        {
            foreach (ControlPanelButtons other in pageButtons)
            {
                if (other.myButton != null && other != buttons)
                {
                    buttons.buttonsToDeactivate.Add(other.myButton);
                }
            }
        }
    }
}
