/*
 * Gives a lesson button hover feedback. Entering swaps in the highlight sprite and shows every
 * listed object, and leaving puts back the normal sprite and hides them again. Clicks are received
 * but do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MainLessonButtons : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Image currentImage;
    public Sprite normalButton, highlightButton;
    public Animation highlightAnimation;
    public Animator buttonAnimator;
    public List<GameObject> objToActivateDeactivate;

    void Start()
    {
        // The Button's own image replaces any value set in the inspector, so the object needs a
        // Button component.
        currentImage = GetComponent<Button>().image;
    }

    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        currentImage.sprite = highlightButton;
        if(objToActivateDeactivate != null)
        {
            foreach(GameObject obj in objToActivateDeactivate)
            {
                obj.SetActive(true);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        currentImage.sprite = normalButton;
        if (objToActivateDeactivate != null)
        {
            foreach (GameObject obj in objToActivateDeactivate)
            {
                // Objects are hidden on exit even if they were active before the pointer entered.
                obj.SetActive(false);
            }
        }
    }
}
