/*
 * Runs the user-account screens: one account at a time is selected, its fields are copied into the
 * selected fields, edited through the name, password, type and delete actions, and written back
 * through the account's Update methods. Password rules come from policy events raised through
 * GameEvents.current. Edits on accounts in removableAccounts, adminAccounts, standardAccounts or
 * needsPassword add points and light entries in the ScoringSystem fix list, while deleting any
 * other account costs points once. A repeating check disables password changes while a minimum
 * password age applies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UserAccountManager : MonoBehaviour
{
    /// <summary>
    /// Found in the scene at Start when not assigned.
    /// </summary>
    public ScoringSystem scoringSystem;

    [Header("List of Accounts")]
    public List<UserAccount> userAccounts = new List<UserAccount>();
    // The accounts as first listed; their positions stay when an account is deleted.
    private List<UserAccount> listedAccounts;

    public string selectedUserName = "jdoe";
    public UserAccount.AccountType selectedUserAccType = UserAccount.AccountType.Administrator;
    [Header("Local Security Policies")]
    public LocalSecurityPolicies localSecPolicyManager;
    /// <summary>
    /// The selected fields mirror the chosen account: LoadUserInfo fills them, and the edit methods
    /// change them before calling the account's Update methods, which read them back.
    /// </summary>
    public UserAccount selectedUserAccount;
    /// <summary>
    /// Index into userAccounts when LoadUserInfo ran; IndexOf gives -1 for an account that is not
    /// in the list.
    /// </summary>
    public int selectedUserID;
    public string selectedUserPassword;
    public bool selectedUserPassWasUpdated;
    public GameObject selectedUserDirectory;

    public bool accountTypesCorrect;
    /// <summary>
    /// Copy of the account's gainAccTypePoints, set on the first scored type change so each account
    /// scores that change only once.
    /// </summary>
    public bool selectedUserGainedAccTypePoints;
    public bool selectedUserShouldBeRemoved;
    /// <summary>
    /// Accounts whose deletion earns points; deleting any other account is penalized.
    /// </summary>
    public List<UserAccount> removableAccounts = new List<UserAccount>();
    [Header("List of Removable Accounts")]
    public bool lostPointsForRemoval;
    public List<UserAccount> adminAccounts = new List<UserAccount>();
    public List<UserAccount> standardAccounts = new List<UserAccount>();
    /// <summary>
    /// Accounts that earn points once given a password of at least 10 characters; each is taken off
    /// this list when it scores.
    /// </summary>
    public List<UserAccount> needsPassword = new List<UserAccount>();
    [Header("List of Admin or Standards Account Swaps")]
    public bool gainedPointsForAdmin;
    public GameObject manageUserAccountsPanel;
    public GameObject userAccountChangesPanel;
    [Header("User Name Change Features")]
    public GameObject usernameChangePanel;
    public GameObject usernameNoSpacesText;
    public TMP_InputField newUsernameInputText;
    public GameObject userMakeChangeUI;
    public TextMeshProUGUI makeChangeUINameText;
    public List<MakeChangesAccountInfoUI> makeChangesAccounts = new List<MakeChangesAccountInfoUI>();
    [Header("User Password Change Features")]
    public Button passApplyButton;
    public TMP_InputField newPasswordInputText;
    public TMP_InputField confirmPasswordInputText;
    public GameObject passwordDontMatchText;
    public GameObject passNotComplexText;
    public GameObject passwordChangePanel;
    /// <summary>
    /// Each character in this string counts toward the special-character category.
    /// </summary>
    private string specialChars = "~!@#$%^&*_-+=`|''()'{}[]:;<>,.?/";
    public TextMeshProUGUI passCannotUpdateUGUI;

    /// <summary>
    /// Days, set from policy events; the default of 0 leaves password changes unlocked.
    /// </summary>
    private int minPassAge;
    private int maxPassAge;
    /// <summary>
    /// Checked in both password paths; the complexity path also requires at least 8 characters,
    /// whatever this holds.
    /// </summary>
    public int minPassLength;
    public int passHistoryNum;
    /// <summary>
    /// True by default, so complexity rules apply until a policy event turns them off.
    /// </summary>
    private bool complexityReqs = true;

    [Header("User Account Type Features")]
    public Toggle standardToggle;
    public Toggle adminToggle;
    public Button deleteAccBtn;

    // Start is called before the first frame update
    void Start()
    {
        listedAccounts = new List<UserAccount>(userAccounts);
        // Each handler receives a new policy value when it changes; until the first event the
        // defaults above stay in force.
        GameEvents.current.updateMaxPassAge += UpdateMaxPasswordAge;
        GameEvents.current.updateEnforcePassHistory += UpdateEnforcePasswordHistory;
        GameEvents.current.updateMinPassLength += UpdateMinPasswordLength;
        GameEvents.current.updateMinPassAge += UpdateMinPasswordAge;
        GameEvents.current.updateComplexityReqs += UpdatePassComplexity;

        if(scoringSystem == null)
        {
            scoringSystem = FindObjectOfType<ScoringSystem>();
        }
    }

    private void OnEnable()
    {
        // OnEnable can run before Start, so the policy manager is looked up here rather than in
        // Start.
        if(localSecPolicyManager == null)
        {
            localSecPolicyManager = FindObjectOfType<LocalSecurityPolicies>();
        }

        // Each enable selects the first account, so userAccounts must hold at least one entry at
        // this point.
        LoadUserInfo(userAccounts[0]);

        // Rechecks the minimum password age lock every 2 s, starting 2 s after enable. The method
        // is named by string, so renaming PassCanUpdateCheck breaks this without a compile error.
        // The check from an earlier enable is cancelled first, so only one runs.
        CancelInvoke("PassCanUpdateCheck");
        InvokeRepeating("PassCanUpdateCheck", 2.0f, 2.0f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadUserInfo(UserAccount user)
    {
        // Copies every field the edit methods need, so they work on the mirror and write back
        // through the account.
        selectedUserAccount = user;
        selectedUserID = userAccounts.IndexOf(user);
        selectedUserName = user.username;
        selectedUserPassword = user.password;
        selectedUserPassWasUpdated = user.passwordWasUpdated;
        selectedUserAccType = user.accountType;
        selectedUserGainedAccTypePoints = user.gainAccTypePoints;
        selectedUserDirectory = user.userDirectory;

        UserInfoDisplayMakeChangesUI();

        // The first account can't be deleted: its delete button is disabled while it is selected.
        if(selectedUserAccount == userAccounts[0])
        {
            deleteAccBtn.interactable = false;
        }
        else
        {
            deleteAccBtn.interactable = true;
        }
    }

    /// <summary>
    /// Runs on the InvokeRepeating timer. With minPassAge 3 and the selected account's password
    /// already changed, Apply is disabled and the text reads "...for 3 days."; with minPassAge 1 it
    /// uses "day".
    /// </summary>
    private void PassCanUpdateCheck()
    {
        if(minPassAge > 0)
        {
            if (selectedUserPassWasUpdated == true)
            {
                passApplyButton.interactable = false;
                passCannotUpdateUGUI.gameObject.SetActive(true);

                if(minPassAge > 1)
                {
                    passCannotUpdateUGUI.text = "Cannot update user's password for " + minPassAge + " days.";
                }
                else
                {
                    passCannotUpdateUGUI.text = "Cannot update user's password for " + minPassAge + " day.";
                }
            }
            else
            {
                passApplyButton.interactable = true;
                passCannotUpdateUGUI.gameObject.SetActive(false);
            }
        }
        else
        {
            // With minPassAge 0 or less, Apply is always re-enabled, even right after a change.
            passApplyButton.interactable = true;
            passCannotUpdateUGUI.gameObject.SetActive(false);
        }
    }

    public void ActivateUserInfo()
    {

    }

    /// <summary>
    /// Sets both toggles to match the selected type; each branch turns one on and the other off.
    /// </summary>
    public void UserInfoDisplayMakeChangesUI()
    {
        if(selectedUserAccType == UserAccount.AccountType.Administrator)
        {
            adminToggle.Select();
            adminToggle.isOn = true;
            standardToggle.isOn = false;
            Debug.Log("Should be admin");
        }
        else
        {
            Debug.Log("Should be standard");
            standardToggle.isOn = true;
            adminToggle.isOn = false;
            standardToggle.Select();
        }
    }

    public void ChangeUsername()
    {
        // A name containing a space shows the warning and leaves the input and panel as they are.
        if (newUsernameInputText.text.Contains(" "))
        {
            usernameNoSpacesText.SetActive(true);
        }
        else
        {
            // An empty name changes nothing.
            if (newUsernameInputText.text != "")
            {
                // Set before UpdateUserName, which copies selectedUserName into the account.
                selectedUserName = newUsernameInputText.text;
                userAccounts[selectedUserID].UpdateUserName();

                // Refreshes every account row so it reflects the new name.
                foreach (MakeChangesAccountInfoUI userManageInfo in makeChangesAccounts)
                {
                    userManageInfo.LoadUserUIInfo();
                }

                ClearUsernameInput();
            }
        }
    }

    public void ChangeUserPassword()
    {
        bool containsSpecialChar = false;
        bool containsUpperCase = false;
        bool containsLowerCase = false;
        bool containsNumber = false;
        // Counts the character categories found, out of four: special, uppercase, lowercase and
        // digit. Each adds at most 1, because its flag is set on the first match.
        int numOfChecks = 0;

        if(complexityReqs == true)
        {
            // The complexity path rejects anything under 8 characters with the not-complex message
            // before any other check.
            if(newPasswordInputText.text.Length >= 8)
            {
                // A password that contains the current username is rejected, and the inputs are
                // not cleared.
                if(newPasswordInputText.text.Contains(selectedUserName))
                {
                    passNotComplexText.SetActive(true);
                    return;
                }

                // The policy length, a matching confirmation and a non-empty value are all
                // required before categories are counted.
                if (newPasswordInputText.text.Length >= minPassLength && newPasswordInputText.text == confirmPasswordInputText.text && newPasswordInputText.text != "")
                {
                    char[] chars = specialChars.ToCharArray();

                    // Any character from specialChars meets the special category; if none is
                    // found, the loop below also accepts Unicode symbol characters.
                    for (int i = 0; i < chars.Length; i++)
                    {
                        if (newPasswordInputText.text.Contains(chars[i].ToString()))
                        {
                            if (containsSpecialChar == false)
                            {
                                containsSpecialChar = true;
                                numOfChecks++;
                            }
                        }
                    }

                    char[] charArr = newPasswordInputText.text.ToCharArray();
                    Debug.Log(charArr.ToString() + " pass chars");

                    // One pass over the password marks the remaining categories with char.IsUpper,
                    // IsLower and IsNumber.
                    for (int i = 0; i < newPasswordInputText.text.Length; i++)
                    {
                        if (containsSpecialChar == false)
                        {
                            if (char.IsSymbol(charArr[i]))
                            {
                                containsSpecialChar = true;
                                Debug.Log("Contains the special char");
                                numOfChecks++;
                                Debug.Log("ContainsSpecialChar");
                            }
                        }

                        if (containsUpperCase == false)
                        {
                            if (char.IsUpper(charArr[i]))
                            {
                                containsUpperCase = true;
                                Debug.Log("Contains the uppercase");
                                numOfChecks++;
                            }
                        }

                        if (containsLowerCase == false)
                        {
                            if (char.IsLower(charArr[i]))
                            {
                                containsLowerCase = true;
                                Debug.Log("Contains the lowercase");
                                numOfChecks++;
                            }
                        }

                        if (containsNumber == false)
                        {
                            if (char.IsNumber(charArr[i]))
                            {
                                containsNumber = true;
                                Debug.Log("Contains the number");
                                numOfChecks++;
                            }
                        }

                        Debug.Log(numOfChecks + "Complexity Checks");
                        Debug.Log(i + " this is i");
                    }


                    // Three of four categories are enough. Example: "Abcdefg1" has uppercase,
                    // lowercase and digit, giving 3, and is accepted if minPassLength is at most 8
                    // and it doesn't contain the username; "abcdefgh1" gives 2 and is rejected.
                    if (numOfChecks >= 3)
                    {
                        passNotComplexText.SetActive(false);
                        // Set before UpdateUserPassword, which reads selectedUserPassword back
                        // into the account; the updated flag also turns on the minimum-age lock in
                        // PassCanUpdateCheck.
                        selectedUserPassword = newPasswordInputText.text;
                        passwordDontMatchText.gameObject.SetActive(false);
                        selectedUserPassWasUpdated = true;
                        selectedUserAccount.passwordProtected = true;
                        selectedUserAccount.UpdateUserPassword();

                        // Scoring needs both a listed account and at least 10 characters; a
                        // shorter valid password is still saved but scores nothing, and the
                        // account stays listed.
                        if(needsPassword.Contains(selectedUserAccount))
                        {
                            if(newPasswordInputText.text.Length >= 10)
                            {
                                needsPassword.Remove(selectedUserAccount);

                                // The account first listed at position 15 lights fix entry 1; every
                                // other account lights entry 11.
                                if (listedAccounts.IndexOf(selectedUserAccount) == 15)
                                {
                                    scoringSystem.securityFixesList[1].gameObject.SetActive(true);
                                    GameEvents.current.AddPoints(5);
                                }
                                else
                                {
                                    scoringSystem.securityFixesList[11].gameObject.SetActive(true);
                                    GameEvents.current.AddPoints(5);
                                }
                            }
                        }

                        ClearPasswordInputs();
                    }
                    else
                    {
                        passNotComplexText.SetActive(true);
                        passwordDontMatchText.SetActive(false);

                        newPasswordInputText.text = "";
                        confirmPasswordInputText.text = "";
                    }
                }
                else if (newPasswordInputText.text != confirmPasswordInputText.text)
                {
                    // Reached when the confirmation differs; the mismatch message replaces the
                    // complexity one.
                    passNotComplexText.SetActive(false);
                    passwordDontMatchText.SetActive(true);
                    newPasswordInputText.text = "";
                    confirmPasswordInputText.text = "";
                }
                else if (newPasswordInputText.text.Length < minPassLength || newPasswordInputText.text == "")
                {
                    // The remaining failure: the password is shorter than minPassLength.
                    passNotComplexText.SetActive(true);
                    passwordDontMatchText.SetActive(false);

                    newPasswordInputText.text = "";
                    confirmPasswordInputText.text = "";
                }
            }
            else
            {
                passNotComplexText.SetActive(true);
                passwordDontMatchText.SetActive(false);

                newPasswordInputText.text = "";
                confirmPasswordInputText.text = "";
            }
        }
        else
        {
            // With complexity off, only length, confirmation and non-emptiness are checked, so a
            // 1-character password passes when minPassLength is 0 or 1.
            if (newPasswordInputText.text.Length >= minPassLength && newPasswordInputText.text == confirmPasswordInputText.text && newPasswordInputText.text != "")
            {
                passNotComplexText.SetActive(false);
                selectedUserPassword = newPasswordInputText.text;
                passwordDontMatchText.gameObject.SetActive(false);
                selectedUserPassWasUpdated = true;
                selectedUserAccount.passwordProtected = true;
                selectedUserAccount.UpdateUserPassword();

                // Same one-time scoring as in the complexity path.
                if (needsPassword.Contains(selectedUserAccount))
                {
                    if (newPasswordInputText.text.Length >= 10)
                    {
                        needsPassword.Remove(selectedUserAccount);

                        if (listedAccounts.IndexOf(selectedUserAccount) == 15)
                        {
                            scoringSystem.securityFixesList[1].gameObject.SetActive(true);
                            GameEvents.current.AddPoints(5);
                        }
                        else
                        {
                            scoringSystem.securityFixesList[11].gameObject.SetActive(true);
                            GameEvents.current.AddPoints(5);
                        }
                    }
                }

                ClearPasswordInputs();
            }
            else if (newPasswordInputText.text != confirmPasswordInputText.text)
            {
                passNotComplexText.SetActive(false);
                passwordDontMatchText.SetActive(true);
                newPasswordInputText.text = "";
                confirmPasswordInputText.text = "";
            }
            else if (newPasswordInputText.text.Length < minPassLength || newPasswordInputText.text == "")
            {
                passNotComplexText.SetActive(true);
                passwordDontMatchText.SetActive(false);

                newPasswordInputText.text = "";
                confirmPasswordInputText.text = "";
            }
        }
    }

    /// <summary>
    /// Hides the messages, clears both inputs and returns from the password panel to the changes
    /// panel; called after a successful change.
    /// </summary>
    public void ClearPasswordInputs()
    {
        passNotComplexText.SetActive(false);
        passwordDontMatchText.SetActive(false);

        newPasswordInputText.text = "";
        confirmPasswordInputText.text = "";

        passwordChangePanel.SetActive(false);
        userAccountChangesPanel.SetActive(true);
    }

    /// <summary>
    /// Does the same for the username panel after a successful rename.
    /// </summary>
    public void ClearUsernameInput()
    {
        usernameNoSpacesText.SetActive(false);

        newUsernameInputText.text = "";

        usernameChangePanel.SetActive(false);
        userAccountChangesPanel.SetActive(true);
    }

    public void ChangeUserAccountType()
    {
        // Only the standard toggle is read: when it is off, the account becomes an administrator,
        // whatever the admin toggle shows.
        if (standardToggle.isOn == true)
        { 
            selectedUserAccType = UserAccount.AccountType.Standard;

            // Points are given only when the account is listed in standardAccounts and has not yet
            // scored a type change.
            if (standardAccounts.Contains(selectedUserAccount))
            {
                if (selectedUserGainedAccTypePoints == false)
                {
                    selectedUserGainedAccTypePoints = true;
                    GameEvents.current.AddPoints(5);

                    // Matched by name or by first list position 19; that account lights fix entry 3,
                    // others entry 2.
                    if (selectedUserName == "savitar" || listedAccounts.IndexOf(selectedUserAccount) == 19)
                    {
                        scoringSystem.securityFixesList[3].gameObject.SetActive(true);
                    }
                    else
                    {
                        scoringSystem.securityFixesList[2].gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            selectedUserAccType = UserAccount.AccountType.Administrator;

            // Promoting an account listed in adminAccounts is worth 10 points and lights entry 4.
            if (adminAccounts.Contains(selectedUserAccount))
            {
                if (selectedUserGainedAccTypePoints == false)
                {
                    selectedUserGainedAccTypePoints = true;
                    GameEvents.current.AddPoints(10);

                    scoringSystem.securityFixesList[4].gameObject.SetActive(true);
                }
            }
        }

        // Writes the type and points flag back into the account, which keeps the flag for later
        // selections.
        selectedUserAccount.UpdateUserAccType();

        foreach (MakeChangesAccountInfoUI userManageInfo in makeChangesAccounts)
        {
            userManageInfo.LoadUserUIInfo();
        }
    }

    public void DeleteUserAccount()
    {
        // Uses the index from LoadUserInfo to hide the account's object before the account is
        // removed from the list.
        userAccounts[selectedUserID].gameObject.SetActive(false);

        // An account in removableAccounts earns 10 points, lights entry 0 and is taken off that
        // list.
        if (removableAccounts.Contains(selectedUserAccount))
        {
            removableAccounts.Remove(selectedUserAccount);
            selectedUserDirectory.SetActive(false);
            userAccounts.Remove(selectedUserAccount);
            GameEvents.current.AddPoints(10);
            scoringSystem.securityFixesList[0].gameObject.SetActive(true);

        }
        else
        {
            userAccounts.Remove(selectedUserAccount);
            selectedUserDirectory.SetActive(false);

            // Any other deletion costs 10 points in two 5-point steps and lights two penalty
            // entries, but only the first time.
            if(lostPointsForRemoval == false)
            {
                lostPointsForRemoval = true;
                GameEvents.current.SubtractPoints(5);
                GameEvents.current.SubtractPoints(5);

                scoringSystem.penaltiesList[0].gameObject.SetActive(true);
                scoringSystem.penaltiesList[1].gameObject.SetActive(true);
            }
        }

        // Selects account 0 again, so a second press can't act on the deleted selection.
        LoadUserInfo(userAccounts[0]);
    }

    /// <summary>
    /// These policy handlers are subscribed in Start, and each stores the value it receives.
    /// </summary>
    public void UpdateMaxPasswordAge(int number)
    {
        maxPassAge = number;
    }

    public void UpdateMinPasswordAge(int number)
    {
        minPassAge = number;
    }

    public void UpdateMinPasswordLength(int number)
    {
        minPassLength = number;
    }

    public void UpdateEnforcePasswordHistory(int number)
    {
        passHistoryNum = number;
    }

    /// <summary>
    /// Chooses between the complexity branch and the plain branch of ChangeUserPassword.
    /// </summary>
    public void UpdatePassComplexity(bool enabled)
    {
        complexityReqs = enabled;
    }

    public void DeactivatePasswordNotifications()
    {
    }
}
