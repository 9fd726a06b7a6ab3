using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps only activePanel open among the control panels and records each panel that was made
/// active.
/// </summary>
public class ControlPanelManager : MonoBehaviour
{
    //The main taskbar's control panel, as well as the list of all of the other control panels
    public List<GameObject> previousPanels = new List<GameObject>();
    public List<GameObject> controlPanels = new List<GameObject>();
    public GameObject activePanel;


    // Start is called before the first frame update
    void Start()
    {
 
    }
    /// <summary>
    /// activePanel must be assigned before this call. It is appended on every call, so
    /// previousPanels can hold the same panel more than once.
    /// </summary>
    public void DeactivatePanels()
    {
        
        //Adds the currently open panel to the list of previous panels to have easier accessibility, for later.
        previousPanels.Add(activePanel);


        //For every panel in the list of panels that are to be deactivated, set them to inactive, if they are active and are not the "active" control panel.
        foreach (GameObject controlPanel in controlPanels)
        {
            if (controlPanel != activePanel && controlPanel.activeSelf)
            {
                controlPanel.SetActive(false);
            }
        }
    }


    public void PreviousPanel()
    {
        foreach   (GameObject previousPanel in previousPanels)
        {
        }
    }


    public void ForwardPanel()
    {
    }
}
