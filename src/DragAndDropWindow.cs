/*
 * Makes a UI window draggable inside its canvas and brings it to the front when pressed. Awake
 * finds the RectTransform to move, its optional CanvasGroup and the nearest ancestor Canvas, and
 * records the starting position. While dragged, the window is faded and lets raycasts through.
 * When the drag ends it is restored, and it snaps back to the start if it lies outside the canvas
 * rect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDropWindow : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler
{
    [SerializeField] private RectTransform dragRectTransform = null;
    [SerializeField] private Canvas canvas = null;
    public List<RectTransform> childRectsToFront = new List<RectTransform>();
    private bool withinBounds = true;

    // Misc. Variables 
    private CanvasGroup canvasGroup;
    private RectTransform canvasRect;

    [SerializeField] Image backgroundImage; // Testing 

    Color backgroundColor; // Testing

    private Vector3 defaultPos; //Testing

    private void Awake()
    {
        if (dragRectTransform == null)
        {
            dragRectTransform = transform.GetComponent<RectTransform>();
        }
        canvasGroup = dragRectTransform.GetComponent<CanvasGroup>();

        // Save default position, as the anchored position that a drop outside restores
        defaultPos = dragRectTransform.anchoredPosition;

        // The search starts at the parent, not this object, and stops at the first ancestor with a
        // Canvas; OnDrag needs that canvas's scaleFactor.
        if (canvas == null)
        {
            Transform parentTransform = transform.parent;

            while(parentTransform != null)
            {
                canvas = parentTransform.GetComponent<Canvas>();
                if(canvas != null)
                {
                    break;
                }
                parentTransform = parentTransform.parent;
            }
        }

        canvasRect = canvas.GetComponent<RectTransform>();

        backgroundColor = backgroundImage.color; //Testing
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = .6f;
            // With raycast blocking off, the pointer reaches whatever lies under the window, so a
            // drop handler there can receive the drop.
            canvasGroup.blocksRaycasts = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Pointer delta is in screen pixels, and dividing by the canvas scale gives canvas units:
        // a 10-pixel move at scale 2 shifts the window 5 units.
        dragRectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = 1f;
            canvasGroup.blocksRaycasts = true;
        }

        if (!canvasRect.rect.Contains(dragRectTransform.anchoredPosition))
        {
            dragRectTransform.anchoredPosition = defaultPos;
        }
          
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The window is moved last first and then each listed rect, so those rects end up drawn
        // above the window.
        dragRectTransform.SetAsLastSibling();

        if (childRectsToFront != null)
        {
            foreach (RectTransform childRect in childRectsToFront)
            {
                childRect.SetAsLastSibling();
            }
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
