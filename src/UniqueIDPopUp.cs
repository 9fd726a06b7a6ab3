/*
 * Shows the agreement and unique-ID panels and a two-step arrow hint, first read-me and then the
 * start button. The bool flags make each prompt appear at most once: the agreement until Agreed
 * runs, and each arrow until it has been shown.
 */
using UnityEngine;

public class UniqueIDPopUp : MonoBehaviour
{
    public SetUniqueID setUniqueIDScript;
    public GameObject agreementPanel;
    public GameObject agreeUniqueIDBlockingPanel;
    public GameObject uniqueIDPanel;
    public bool readMeActivated;
    public bool startActivated;
    private bool hasAgreed;

    public GameObject readMeArrow;
    public GameObject startButtonArrow;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frames
    void Update()
    {
    }

    public void Agreed()
    {
        hasAgreed = true;
        agreementPanel.SetActive(false);
    }

    public void ActivateAgreement()
    {
        // Once Agreed has run, later calls from the tutorial's end show nothing.
        if(hasAgreed == false)
        {
            agreementPanel.SetActive(true);
            agreeUniqueIDBlockingPanel.SetActive(true);
        }
    }

    public void ActivateUniqueIDPanel()
    {
        if(setUniqueIDScript.uniqueIDSet != true)
        {
            uniqueIDPanel.SetActive(true);
            agreeUniqueIDBlockingPanel.SetActive(true);
        }
    }

    public void ActivateReadMeArrow()
    {
        if(readMeActivated == false)
        {
            readMeArrow.SetActive(true);
            // Set when the arrow is shown, so a second call won't bring it back after
            // ReadMePressed hides it.
            readMeActivated = true;
        }
    }

    public void ReadMePressed()
    {
        readMeActivated = true;
        readMeArrow.SetActive(false);

        // Pressing read-me moves the hint on to the start button arrow.
        ActivateStartArrow();
    }

    public void ActivateStartArrow()
    {
        if(startActivated == false)
        {
            startButtonArrow.SetActive(true);
            startActivated = true;
        }
    }

    public void StartPressed()
    {
        startActivated = true;
        startButtonArrow.SetActive(false);
    }

    public void EnteredUID()
    {

    }
}
