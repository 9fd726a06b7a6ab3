/*
 * Shows a context panel when its object is right-clicked and rebuilds the Open, Delete and
 * Properties buttons from the opens, deletes and properties flags. Open activates the listed
 * objects. Delete hides rightClickObject and may award points through GameEvents. Both then close
 * the panel and clear the button listeners, and the panel also closes itself eight seconds after
 * the latest right-click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RightClickOptions : MonoBehaviour, IPointerClickHandler
{
    public ScoringSystem scoringSystem;
    public GameObject rightClickObject;
    public GameObject rightClickPanel;
    public Button openButton;
    public Button deleteButton;
    public Button propertiesButton;
    public bool opens;
    public bool deletes;
    public bool properties;
    public bool scoreFromRemoval;
    public List<GameObject> objectsToActivate = new List<GameObject>();





    // Start is called before the first frame update
    void Start()
    {
        if(scoringSystem == null)
        {
            scoringSystem = FindObjectOfType<ScoringSystem>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(eventData.button == PointerEventData.InputButton.Right)
        {
            rightClickPanel.SetActive(true);
            rightClickPanel.transform.SetAsLastSibling();

            if (opens == true)
            {
                openButton.gameObject.SetActive(true);
                // Listeners are cleared before new ones are added, so a repeated right-click does
                // not stack copies that would run each action twice.
                openButton.onClick.RemoveAllListeners();
                GetOpenOptions();
            }

            else
            {
                openButton.gameObject.SetActive(false);
            }

            if (deletes == true)
            {
                deleteButton.onClick.RemoveAllListeners();
                GetDeleteOptions();
                deleteButton.gameObject.SetActive(true);
            }

            else if (deleteButton != null)
            {
                deleteButton.gameObject.SetActive(false);
            }

            // Properties only toggles the button's visibility; no listener is wired for it here.
            if (properties == true)
            {
                if (propertiesButton != null)
                {
                    propertiesButton.gameObject.SetActive(true);
                }
            }

            else if (propertiesButton != null)
            {
                propertiesButton.gameObject.SetActive(false);
            }

            // Hides the panel after 8 seconds, counted from the latest right-click. Invoke finds the
            // method by name, so renaming SetPanelInactive breaks this without a compile error.
            CancelInvoke("SetPanelInactive");
            Invoke("SetPanelInactive", 8f);

        }

        
        
    }

    public void SetPanelInactive()
    {
        rightClickPanel.SetActive(false);
    }


    public void GetOpenOptions()
    {
        if(openButton != null)
        {
            // The foreach variable is captured per iteration, so each delegate activates its own
            // object. The objects move to the end of their sibling list now, at right-click time,
            // so they draw on top once activated.
            foreach (GameObject obj in objectsToActivate)
            {
                openButton.onClick.AddListener(delegate { obj.SetActive(true); });

                obj.transform.SetAsLastSibling();
                

            }

            openButton.onClick.AddListener(delegate { rightClickPanel.SetActive(false); });
            
            // RemoveListeners runs on rightClickObject's own RightClickOptions, clearing whichever
            // open and delete buttons that component references.
            openButton.onClick.AddListener(delegate { rightClickObject.GetComponent<RightClickOptions>().RemoveListeners(); });
            
        }
    }

    public void GetDeleteOptions()
    {
        // Listeners run in the order added: hide the object, close the panel, award any removal
        // points, then clear the buttons.
        deleteButton.onClick.AddListener(delegate { rightClickObject.SetActive(false); });
        
        deleteButton.onClick.AddListener(delegate { rightClickPanel.SetActive(false); });

        deleteButton.onClick.AddListener(delegate { rightClickObject.GetComponent<RightClickOptions>().ScoreFromRemoval(); });

        deleteButton.onClick.AddListener(delegate { rightClickObject.GetComponent<RightClickOptions>().RemoveListeners(); });
    }

    public void ScoreFromRemoval()
    {
        // When set, awards 5 points through GameEvents; securityFixesList needs at least seven
        // entries for index 6.
        if (scoreFromRemoval == true)
        {
            GameEvents.current.AddPoints(5);
            scoringSystem.securityFixesList[6].gameObject.SetActive(true);
        }
    }

    //Removes listeners for when the user exits the rightClickPanel
    public void RemoveListeners()
    {
        openButton.onClick.RemoveAllListeners();
        if (deleteButton != null)
        {
            deleteButton.onClick.RemoveAllListeners();
        }
    }


    
}
