using System.Collections.Generic;
using UnityEngine;

public class FileExplorerManager : MonoBehaviour
{
    public List<GameObject> explorerPanels = new List<GameObject>();
    public GameObject activePanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Closes every explorer panel except activePanel and skips panels that are already hidden.
    /// Unlike ControlPanelManager, it keeps no history.
    /// </summary>
    public void DeactivatePanels()
    {
        //For every panel in the list of panels that are to be deactivated, set them to inactive, if they are active and are not the "active" control panel.
        foreach (GameObject explorerPanel in explorerPanels)
        {
            if (explorerPanel != activePanel && explorerPanel.activeSelf)
            {
                explorerPanel.SetActive(false);
            }
        }
    }
}
