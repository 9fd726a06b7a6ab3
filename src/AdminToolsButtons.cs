/*
 * Opens one admin-tools panel when it is hidden: it becomes the manager's active panel and is
 * shown before the manager's DeactivatePanels runs, so that call sees this panel already recorded
 * and visible.
 */
using UnityEngine;

public class AdminToolsButtons : MonoBehaviour
{
    public AdminToolsManager adminToolsManager;
    public int adminToolsPanelID;
    public string adminToolsPanelName;
    public GameObject myPanel;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void ActivatePanel()
    {
        if(!myPanel.activeSelf)
        {
            adminToolsManager.activePanel = myPanel;
            myPanel.SetActive(true);
            adminToolsManager.DeactivatePanels();
        }
    }
}
