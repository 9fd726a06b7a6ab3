/*
 * Opens a control-panel page and keeps a matching button for it. The page is recorded as the
 * manager's active panel and shown, then the manager's DeactivatePanels is called. After that the
 * button is rewired to reopen this page and shown with this page's name, and a set of other
 * objects is hidden.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ControlPanelButtons : MonoBehaviour
{
    public ControlPanelManager controlPanelManager;
    public int controlPanelID;
    public string controlPanelName;
    public GameObject myPanel;
    public GameObject myButton;
    public TextMeshProUGUI myButtonText;
    public List<GameObject> buttonsToDeactivate = new List<GameObject>();

    void Start()
    {
        if(myButton != null && myButtonText == null)
        {
            myButtonText = myButton.GetComponentInChildren<TextMeshProUGUI>();
        }
    }

    void Update()
    {

    }

    public void ActivatePanel()
    {
        // This is set before DeactivatePanels runs, so the manager's call sees this page as the
        // active one.
        controlPanelManager.activePanel = myPanel;

        if (!myPanel.activeSelf)
        {
            myPanel.SetActive(true);
        }
        
        controlPanelManager.DeactivatePanels();

        AddMyPanel();
        ActivateMyButton();
        DeactivateObjects();
    }

    public void ActivateMyButton()
    {
        if(myButton != null)
        {
            myButton.SetActive(true);
            if (myButtonText == null)
            {
                myButtonText = myButton.GetComponentInChildren<TextMeshProUGUI>();
            }
            myButtonText.text = controlPanelName;
        }
    }

    public void DeactivateObjects()
    {
        if(buttonsToDeactivate.Count > 0)
        {
            foreach(GameObject obj in buttonsToDeactivate)
            {
                obj.SetActive(false);
            }
        }
    }

    public void AddMyPanel()
    {
        if(myButton != null)
        {
            // RemoveAllListeners drops only listeners added from code, so repeated opens leave one
            // runtime listener instead of adding another each time.
            myButton.GetComponent<Button>().onClick.RemoveAllListeners();
            myButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                ActivatePanel();
            });
        }
    }

}
