using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drop target that snaps the dragged UI element onto its own anchored position.
/// </summary>
public class DirectorySlot : MonoBehaviour, IDropHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        if(eventData.pointerDrag != null)
        {
            // Copies the anchored position only, so the slot and the dragged element should share
            // a parent for them to line up.
            eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
