using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Fills the account settings panel from the user selected in UserAccountManager and sets the
/// matching account type toggle.
/// </summary>
public class MakeChangesAccountInfoUI : MonoBehaviour
{
    public UserAccountManager userAccountManager;
    public List<TextMeshProUGUI> accountInfoTMP = new List<TextMeshProUGUI>();

    public Toggle adminToggle;
    public Toggle standardToggle;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Refreshed on every enable, so edits left unsaved in the panel are replaced by the stored
        // values.
        LoadUserUIInfo();
        AccountTypePanelUpdate();
    }

    //This is to load up what was the original info of the account. If changes were made these changes are discarded.

    public void LoadUserUIInfo()
    {
        accountInfoTMP[0].text = userAccountManager.selectedUserName;

        if (userAccountManager.selectedUserAccType == UserAccount.AccountType.Administrator)
        {
            accountInfoTMP[2].text = "Administrator";
            // A null password, an empty one and a single space all count as having no password.
            if (userAccountManager.selectedUserPassword != null && userAccountManager.selectedUserPassword != " " && userAccountManager.selectedUserPassword != "")
            {
                accountInfoTMP[3].text = "Password protected";
            }
            else
            {
                accountInfoTMP[3].text = ""; //Clears the previous password modification notice
            }
        }
        else if (userAccountManager.selectedUserAccType == UserAccount.AccountType.Standard)
        {
            // Standard accounts show the password notice in slot 2, which admins use for the
            // account type.
            if (userAccountManager.selectedUserPassword != null && userAccountManager.selectedUserPassword != " " && userAccountManager.selectedUserPassword != "")
            {
                accountInfoTMP[2].text = "Password protected";
                accountInfoTMP[3].text = ""; //Clears the previous password modification notice
            }
            else
            {
                accountInfoTMP[2].text = ""; //Clears the previous password protected notice
                accountInfoTMP[3].text = ""; //Clears the previous password modification notice
            }
        }
    }

    //Updates the account type in the panel (when selected by the admin Selection Panel accout select button) before any changes are made in the panel.

    public void AccountTypePanelUpdate()
    {
        if(userAccountManager.selectedUserAccType == UserAccount.AccountType.Administrator)
        {
            // Only one toggle is set to on; unsetting the other one depends on both toggles being
            // in the same ToggleGroup.
            adminToggle.isOn= true;
        }
        else
        {
            standardToggle.isOn = true;
        }
    }

}
