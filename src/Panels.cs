/*
 * Shows and hides app windows, indexed by app id, in response to open, close and minimize events
 * from GameEvents.current. Minimize is handled exactly like close, and appID must be a valid index
 * into panels.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panels : MonoBehaviour
{
    //this should open and close apps/panels in the taskbar
    public List<GameObject> panels = new List<GameObject>();
    int uiOrder;
    void Start()
    {
        GameEvents.current.clickApp += OnOpenApp;
        GameEvents.current.closeApp += OnCloseApp;
        GameEvents.current.minimizeApp += OnCloseApp;
    }

    public void OnOpenApp(int appID)
    {
        Debug.Log(appID + " from the panel");
        if (panels[appID] != null)
        {
            // uiOrder is one field for all panels, so a close moves the panel back to the index
            // saved by the most recent open, whichever panel that was.
            uiOrder = panels[appID].transform.GetSiblingIndex();
            panels[appID].transform.SetAsLastSibling();
            panels[appID].gameObject.SetActive(true);
        }
    }

    public void OnCloseApp(int appID)
    {
        if (panels[appID] != null)
        {
            panels[appID].transform.SetSiblingIndex(uiOrder);
            panels[appID].gameObject.SetActive(false);
        }
    }

}
