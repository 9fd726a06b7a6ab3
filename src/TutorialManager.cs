/*
 * Runs a tutorial as a chain of panels over a blocking panel: each button passes the next or
 * previous panel, which is then shown alone and drawn on top. Ending the tutorial hides every
 * active panel and, if no unique ID is set yet, opens the agreement prompt through UniqueIDPopUp.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public bool tutorialActivated = true;
    public List<GameObject> tutorialPanels = new List<GameObject>();

    public UniqueIDPopUp uIDPUpScript;
    public SetUniqueID setUniqueIDScript;
    public GameObject blockingPanel;
    public GameObject welcomePanel;

    // Start is called before the first frame update
    void Start()
    {
        // tutorialActivated defaults to true, so the welcome panel appears at scene start unless
        // it is cleared in the inspector.
        if(tutorialActivated == true)
        {
            blockingPanel.SetActive(true);
            welcomePanel.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActivateTutorial()
    {
        blockingPanel.SetActive(true);
        welcomePanel.SetActive(true);

        // Moving each panel to the end of its parent's children draws it over sibling UI; the
        // blocking panel moves first so the welcome panel ends up above it.
        blockingPanel.transform.SetAsLastSibling();
        welcomePanel.transform.SetAsLastSibling();
    }

    public void EndTutorial()
    {
        tutorialActivated = false;

        foreach(GameObject panel in tutorialPanels)
        {
            if(panel.activeSelf == true)
            {
                panel.SetActive(false);
            }
        }

        if(setUniqueIDScript.uniqueIDSet != true)
        {
            uIDPUpScript.ActivateAgreement();
        }
    }

    public void ContinueTutorial(GameObject nextPanel)
    {
        foreach (GameObject panel in tutorialPanels)
        {
            // The blocking panel stays active while the other panels are swapped.
            if(panel != blockingPanel)
            {
                panel.SetActive(false);
            }
        }

        if(nextPanel != null)
        {
            nextPanel.SetActive(true);
            nextPanel.transform.SetAsLastSibling();
        }
        else
        {
            // A null panel clears the flag without showing anything; every other tutorial panel
            // stays hidden.
            tutorialActivated = false;
        }
    }

    public void PreviousPanel(GameObject previousPanel)
    {
        foreach (GameObject panel in tutorialPanels)
        {
            if (panel != blockingPanel)
            {
                panel.SetActive(false);
            }
        }

        if (previousPanel != null)
        {
            previousPanel.SetActive(true);
            previousPanel.transform.SetAsLastSibling();
        }
        else
        {
            tutorialActivated = false;
        }
    }
}
