/*
 * Holds one account's name, password, type and scoring flags and keeps its badge texts in step.
 * Edits are made on UserAccountManager's selected fields, and the manager then calls one of the
 * Update methods, which copy the new value back into this account.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class UserAccount : MonoBehaviour
{
    public UserAccountManager accountManager;

    public string username;
    public string password;
    public AccountType accountType;
    public bool passwordProtected = true;
    public bool passwordWasUpdated;
    public bool canBeDeleted;
    public TextMeshProUGUI nameText;
    public bool gainAccTypePoints;
    public bool gainedPasswordPoints = true;
    public bool gainRemovalPoints;
    public List<TextMeshProUGUI> userTexts = new List<TextMeshProUGUI>();
    public GameObject userDirectory;

    public enum AccountType
    {
        Standard,
        Administrator
    }

    void Start()
    {
        if(accountManager == null)
        {
            // Falls back to a manager on this object or a parent when none is set in the
            // inspector.
            accountManager = GetComponentInParent<UserAccountManager>();
        }

        UpdateUserInfoButtons();
    }

    public void UpdateUserInfoButtons()
    {
        // userTexts needs at least two entries: index 1 is shown when a password is set, and index
        // 0 when the account is an administrator.
        if(password != "")
        {
            userTexts[1].gameObject.SetActive(true);
        }
        else
        {
            userTexts[1].gameObject.SetActive(false);
        }

        if(accountType == AccountType.Administrator)
        {
            userTexts[0].gameObject.SetActive(true);
        }
        else
        {
            userTexts[0].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    public void UploadUserInfo()
    {
        // Makes this account the manager's selection, which copies its fields into the manager's
        // selected fields.
        accountManager.LoadUserInfo(this);
    }

    public void UpdateUserName()
    {
        username = accountManager.selectedUserName;
        nameText.text = username;

        UpdateUserInfoButtons();
    }

    public void UpdateUserPassword()
    {
        password = accountManager.selectedUserPassword;
        passwordWasUpdated = true;

        UpdateUserInfoButtons();
    }

    public void UpdateUserAccType()
    {
        accountType = accountManager.selectedUserAccType;
        // The points flag is stored with the account, so a type change that has already scored
        // won't score again when the account is selected later.
        gainAccTypePoints = accountManager.selectedUserGainedAccTypePoints;

        UpdateUserInfoButtons();
    }
}
