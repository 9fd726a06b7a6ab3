/*
 * Acts as one tab of a TabGroup. It registers itself with the group in Start and passes pointer
 * click, enter and exit on to the group, which calls Select and Deselect back to fire the
 * inspector events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Image))]
public class TabButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public TabGroup tabGroup;

    public Image tabBackground;

    public UnityEvent onTabSelected;
    public UnityEvent onTabDeselected;


    public void OnPointerClick(PointerEventData eventData)
    {
        tabGroup.OnTabSelected(this);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        tabGroup.OnTabEnter(this);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        tabGroup.OnTabExit(this);
    }


    void Start()
    {
        // Registration happens in Start, so the group's resets recolor a tab only after its own
        // Start has run.
        tabGroup.Subscribe(this);
    }

    public void Select(){
        if(onTabSelected != null)
        {
            onTabSelected.Invoke();
        }
    }

    public void Deselect(){
        onTabDeselected.Invoke();
    }
}
