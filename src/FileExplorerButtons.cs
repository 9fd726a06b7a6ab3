/*
 * Opens one file-explorer panel when it is hidden. The panel is recorded as the manager's active
 * panel, and the manager's DeactivatePanels runs before the panel is shown. The target button is
 * then rewired so its click reopens this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FileExplorerButtons : MonoBehaviour
{
    public FileExplorerManager fileExplorerManager;
    public UnityEngine.UI.Button targetButton;
    public int explorerPanelID;
    public string explorerPanelName;
    public GameObject myPanel;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void ActivatePanel()
    {
        if (!myPanel.activeSelf)
        {
            fileExplorerManager.activePanel = myPanel;
            fileExplorerManager.DeactivatePanels();
            myPanel.SetActive(true);
            AddMyPanel();
        }
    }

    public void AddMyPanel()
    {
        if (targetButton != null)
        {
            targetButton.onClick.RemoveAllListeners();
            targetButton.onClick.AddListener(() =>
            {
                ActivatePanel();
            });
        }
    }
}
