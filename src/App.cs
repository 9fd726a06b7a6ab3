/*
 * Turns pointer clicks on an app icon or window control into calls on the shared
 * GameEvents.current object, picked by the component's task and carrying its id. The enter and
 * exit handlers are empty, and only Open, Close and Minimize send anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class App : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler, IPointerExitHandler
{
    public enum AppType
    {
        InternetExplorer,
        FileManager,
        TaskManager,
        WindowsSettings,
        LessonManager,
        ControlPanel,
        LocalPolicy
    }

    public enum Task
    {
        Open,
        Close,
        Minimize,
        MultipleAllowed,
        Delete
    }

    public AppType appType;
    public Task task;
    public int id;
    public string appName;
    public int amountOpened;
    public int status;


    public void OnPointerClick(PointerEventData eventData)
    {
        switch (task)
        {
            case Task.Close:
                GameEvents.current.CloseApplication(id);
                break;
            case Task.Open:
                // Open reacts only to a single left click, so the second click of a double click
                // has clickCount 2 and is ignored. Close and Minimize fire on any click.
                if (eventData.clickCount == 1 &&
                    eventData.button == PointerEventData.InputButton.Left)
                    GameEvents.current.OpenApplication(id);
                break;
            case Task.Minimize:
                GameEvents.current.MinimizeApplication(id);
                break;
            case Task.Delete:
                if (eventData.clickCount == 1 && Input.GetMouseButtonDown(0))
                {
                }
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    void Start()
    {
    }

    void OnDestroy()
    {
    }
}
