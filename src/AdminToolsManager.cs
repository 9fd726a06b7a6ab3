using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps at most the chosen admin panel open.
/// </summary>
public class AdminToolsManager : MonoBehaviour
{
    public List<GameObject> adminToolsPanels = new List<GameObject>();

    public GameObject activePanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

/// <summary>
/// Hides every listed panel except activePanel, which is left in whatever state it is.
/// </summary>
public void DeactivatePanels()
    {
        //Deactivates all active panels unless it is the selected one.
        foreach(GameObject panel in adminToolsPanels)
        {
            if(panel != activePanel && panel.activeSelf)
            {
                panel.SetActive(false);
            }
        }
    }
}
