using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Applies the password-policy inputs: it updates the display texts, raises the matching
/// GameEvents, and awards or deducts points.
/// </summary>
public class LocalSecurityPolicies : MonoBehaviour
{
    public ScoringSystem scoringSystem;

    [Header("Local Policy Input Fields")]
    public TMP_InputField minPassAgeText;
    public TMP_InputField maxPassAgeText;
    public TMP_InputField minPassLengthText;
    public TMP_InputField passHistoryText;

    [Header("Local Policy Texts")]
    public TextMeshProUGUI minPassAgeDisplayText;
    public TextMeshProUGUI maxPassAgeDisplayText;
    public TextMeshProUGUI minPassLengthDisplayText;
    public TextMeshProUGUI passHistoryDisplayText;
    public TextMeshProUGUI complexityEnabledDisplayText;

    [Header("Local Policy Ok and Apply Buttons")]
    public Button minPassAgeOkButton;
    public Button minPassAgeApplyButton;
    public Button minPassLengthOkButton;
    public Button minPassLengthApplyButton;
    public Button maxPassAgeOkButton;
    public Button maxPassAgeApplyButton;
    public Button enforcePassOkButton;
    public Button enforcePassApplyButton;
    public Toggle complexityEnabledToggle;
    public Toggle complexityDisabledToggle;
    
    private int minPassAge;
    private int maxPassAge;
    private int minPassLength;
    private int passHistoryNum;

    private bool complexityReqsEnabled = true;

    /// <summary>
    /// Each flag lets its policy score at most once. Nothing sets a flag back to true, so changing
    /// a value away and back never scores again.
    /// </summary>
    private bool complexityReqsCanScore = true;
    private bool passHistoryCanScore = true;
    private bool minPassAgeCanScore = true;
    private bool minPassLengthCanScore = true;
    private bool maxPassAgeCanScore = true;



    void Start()
    {
        // Falls back to a ScoringSystem on the same object. GetComponent returns null if there is
        // none there.
        if (scoringSystem == null)
        {
            scoringSystem = GetComponent<ScoringSystem>();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// Both branches raise the complexity event. Disabling costs 10 points and shows penalty 3, but
    /// only the first time, and enabling again gives nothing back.
    /// </summary>
    public void ComplexityRequirements()
    {
        //Sets the bool for the complexity requirements to true or false, depending on if the enabled toggle is set to true or false, respectively.
        //Calls an event that is based on consistent usage of the complexity requirements

        if (complexityEnabledToggle.isOn == true)
        {
            complexityReqsEnabled = true;
            complexityEnabledDisplayText.text = "Enabled";                        
        }

        else
        {
            complexityReqsEnabled = false;
            complexityEnabledDisplayText.text = "Disabled";
            if (complexityReqsCanScore == true)
            {
                complexityReqsCanScore = false;
                GameEvents.current.SubtractPoints(10);
                scoringSystem.penaltiesList[3].gameObject.SetActive(true);
            }
            
        }

        GameEvents.current.UpdateComplexityReqs(complexityReqsEnabled);
        
        
    }

    /// <summary>
    /// Puts the toggles back to the last applied state, so a change closed without Ok or Apply is
    /// discarded.
    /// </summary>
    public void CancelComplexityReqs()
    {
        //Makes sets the toggles to the value of what the complexity requirements are, if the player were to exit the window without clicking "Ok" or "Apply"
        if (complexityReqsEnabled == true)
        {
            complexityEnabledToggle.isOn = true;
        }

        else
        {
            complexityDisabledToggle.isOn = true;
        }
    }

    /// <summary>
    /// int.Parse throws on empty or non-numeric text. The Ok and Apply buttons that lead here are
    /// gated by EnforcePassHistoryActiveCheck.
    /// </summary>
    public void EnforcePassHistory()
    {
        //Sets the variable of the number of passwords that need to be in the memory, based on what the user inputs (via the text display).
        passHistoryNum = int.Parse(passHistoryText.text);
   

        //Calls an event based on the passHistoryNum
        GameEvents.current.UpdateEnforcePasswordHistory(passHistoryNum);
        passHistoryDisplayText.text = passHistoryText.text + " passwords remembered";

        if (passHistoryCanScore == true)
        {
            // A value of 5 or more gives 5 points and fix entry 5, once only. For example, 4 is
            // applied but does not score, and a later 6 still can.
            if (passHistoryNum >= 5)
            {
                passHistoryCanScore = false;
                GameEvents.current.AddPoints(5);                
                scoringSystem.securityFixesList[5].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Enables Ok and Apply only for values up to 24, so 24 enables them and 25 disables them.
    /// Empty text disables them.
    /// </summary>
    public void EnforcePassHistoryActiveCheck()
    {
        if (passHistoryText.text != (""))
        {
            if (int.Parse(passHistoryText.text) <= 24)
            {
                enforcePassOkButton.interactable = true;
                enforcePassApplyButton.interactable = true;
            }

            else
            {
                enforcePassOkButton.interactable = false;
                enforcePassApplyButton.interactable = false;
            }
        }
        else
        {
            enforcePassOkButton.interactable = false;
            enforcePassApplyButton.interactable = false;
        }
    }


    public void MaxPasswordAge()
    {
        //Sets the max age variable to the value of the text. Implemented by the user's input
        maxPassAge = int.Parse(maxPassAgeText.text);

        // A value of zero or below is ignored entirely: no event is raised and the display text
        // does not change.
        if (maxPassAge > 0)
        {
            //Calls an event to change the max password age variable elsewhere in the game
            GameEvents.current.UpdateMaxPasswordAge(maxPassAge);

            //Changes the display text
            maxPassAgeDisplayText.text = maxPassAgeText.text + " days";

            if (maxPassAgeCanScore == true)
            {
                // Values from 1 to 90 give 5 points and fix entry 8, once. For example, 91 is
                // applied without scoring, and a later 90 can still score.
                if (maxPassAge <= 90)
                {
                    maxPassAgeCanScore = false;
                    GameEvents.current.AddPoints(5);
                    scoringSystem.securityFixesList[8].gameObject.SetActive(true);
                }
            }
        }
    }

    public void MaxPassAgeActiveCheck()
    {
        if (maxPassAgeText.text != (""))
        {
            // The maximum must be above the currently applied minimum age and at most 999. For
            // example, with a minimum of 10, the allowed range is 11 to 999. minPassAge starts at
            // 0, so before any minimum is applied the range is 1 to 999.
            if (int.Parse(maxPassAgeText.text) > minPassAge && int.Parse(maxPassAgeText.text) <= 999)
            {
                maxPassAgeOkButton.interactable = true;
                maxPassAgeApplyButton.interactable = true;
            }

            else
            {
                maxPassAgeOkButton.interactable = false;
                maxPassAgeApplyButton.interactable = false;
            }
        }
        else
        {
            maxPassAgeOkButton.interactable = false;
            maxPassAgeApplyButton.interactable = false;
        }
    }

    public void MinPasswordAge()
    {
        minPassAge = int.Parse(minPassAgeText.text);

        //Calls an event
        GameEvents.current.UpdateMinPasswordAge(minPassAge);

        //Changes the display text
        minPassAgeDisplayText.text = minPassAgeText.text + " days";

        if (minPassAgeCanScore == true)
        {
            // Only 10 to 30 days inclusive gives 5 points and fix entry 13, once.
            if (minPassAge >= 10 && minPassAge <= 30)
            {
                GameEvents.current.AddPoints(5);
                minPassAgeCanScore = false;
                scoringSystem.securityFixesList[13].gameObject.SetActive(true);
            }
        }
        
    }

    public void MinPassAgeActiveCheck()
    {
        if (minPassAgeText.text != (""))
        {
            // The minimum must be below the applied maximum age and at most 998, which is one
            // below the maximum's cap of 999. maxPassAge starts at 0, so no positive minimum
            // passes until a maximum has been applied.
            if (int.Parse(minPassAgeText.text) < maxPassAge && int.Parse(minPassAgeText.text) <= 998)
            {
                minPassAgeOkButton.interactable = true;
                minPassAgeApplyButton.interactable = true;
            }

            else
            {
                minPassAgeOkButton.interactable = false;
                minPassAgeApplyButton.interactable = false;
            }
        }
        else
        {
            minPassAgeOkButton.interactable = false;
            minPassAgeApplyButton.interactable = false;
        }
    }

    /// <summary>
    /// int.Parse throws on empty or non-numeric text. The calling buttons are gated by
    /// MinPassLengthActiveCheck.
    /// </summary>
    public void MinPasswordLength()
    {
        //Sets the min length variable to the value of the text. Implemented by the user's input.
        minPassLength = int.Parse(minPassLengthText.text);

        //Calls an event to change the min password length variable elsewhere in the game
        GameEvents.current.UpdateMinPasswordLength(minPassLength);

        //Changes the display text
        minPassLengthDisplayText.text = minPassLengthText.text +  " characters";

        if (minPassLengthCanScore == true)
        {
            // A length of 10 or more gives 10 points and fix entry 7, once.
            if (minPassLength >= 10)
            {
                minPassLengthCanScore = false;
                GameEvents.current.AddPoints(10);
                scoringSystem.securityFixesList[7].gameObject.SetActive(true);
            }
        }
    }

    public void MinPassLengthActiveCheck()
    {
        if (minPassLengthText.text != (""))
        {
            // Lengths above 14 disable Ok and Apply, as empty text does.
            if (int.Parse(minPassLengthText.text) <= 14)
            {
                minPassLengthOkButton.interactable = true;
                minPassLengthApplyButton.interactable = true;
            }

            else
            {
                minPassLengthOkButton.interactable = false;
                minPassLengthApplyButton.interactable = false;
            }
        }
        else
        {
            minPassLengthOkButton.interactable = false;
            minPassLengthApplyButton.interactable = false;
        }
    }
}
