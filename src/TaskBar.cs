/*
 * Shows and hides taskbar entries when GameEvents.current raises app open and close events, using
 * the app ID as the index into taskbarList. Start subscribes the handlers and OnDestroy removes
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskBar : MonoBehaviour
{
    public List<App> taskbarList = new List<App>();

    private void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        GameEvents.current.clickApp += OnOpenApp;
        GameEvents.current.closeApp += OnCloseApp;
    }

    public void OnOpenApp(int appID)
    {
        // ID 0 never gets its entry shown, and IDs past the end of the list are ignored instead of
        // throwing.
        if(appID != 0)
        {
            if (taskbarList.Count - 1 >= appID)
            {
                ActivateInTaskbar(appID);
            }
        }
    }

    public void OnCloseApp(int appID)
    {
        // Closing IDs 0 and 1 never hides their entries.
        if (appID != 0 && appID != 1)
        {
            if (taskbarList.Count - 1 >= appID)
            {
                DeactivateInTaskbar(appID);
            }
        }
    }

    public void AddToTaskbar(App app)
    {
        // Each App is kept at most once, so adding an app again leaves every index unchanged.
        if(taskbarList.Contains(app) == false)
        {
            taskbarList.Add(app);
        }
    }

    public void ActivateInTaskbar(int appID)
    {
        if(taskbarList[appID].gameObject != null)
        {
            if(taskbarList[appID].gameObject.activeSelf == false)
            {
                taskbarList[appID].gameObject.SetActive(true);
            }
        }
    }

    public void DeactivateInTaskbar(int appID)
    {
        if (taskbarList[appID].gameObject != null)
        {
            if(taskbarList[appID].gameObject.activeSelf == true)
            {
                taskbarList[appID].gameObject.SetActive(false);
            }
        }
    }

    public void OnDestroy()
    {
        // Unsubscribing is skipped when no GameEvents instance remains.
        if(GameEvents.current != null)
        {
            GameEvents.current.clickApp -= OnOpenApp;
            GameEvents.current.closeApp -= OnCloseApp;
        }
    }
}
