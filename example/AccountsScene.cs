/*
 * Builds the control panel's User Accounts, Programs and Features and Administrative Tools pages,
 * and the Local Security Policy window's password policy, all wired to the shared scoring system.
 * Each page comes from ControlPage, so ControlPanel must already have set controlPanel and
 * controlHome. UserAccounts makes one button and UserAccount component per entry of Accounts, then
 * fills the manager's check lists by position in that array. SecurityPolicy attaches
 * AdminToolsManager and LocalSecurityPolicies to windows[6], which Windows must have built. It
 * also calls ControlPathButtons, so any control page added after it is left out of that wiring.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Kit;

// User accounts, programs and features, and the local security policy.
public partial class DesktopScene
{
    void UserAccounts()
    {
        // The returned page is added to controlPanel.controlPanels, and its link button goes on
        // controlHome.
        GameObject page = ControlPage("User Accounts", "Link User Accounts", controlPath);
        // Active from the scene's load, so every policy applied reaches the accounts.
        UserAccountManager manager = Ui("User Account Manager", null).AddComponent<UserAccountManager>();
        // The manager reports to the same ScoringSystem that ScoreReport created, so ScoreReport
        // has to run before this method.
        manager.scoringSystem = scoring;
        GameObject list = Ui("Account List", page);
        // The changes panel starts hidden and is shared by three manager fields, as the next lines
        // show.
        GameObject changes = Panel("Account Changes", page, false);
        manager.manageUserAccountsPanel = list;
        manager.userAccountChangesPanel = changes;
        manager.userMakeChangeUI = changes;
        // Accounts is read in array order, so manager.userAccounts[i] is the account built from
        // Accounts[i].
        foreach (var (name, admin, password) in Accounts)
        {
            Button entry = Btn("Account " + name, list);
            UserAccount account = entry.gameObject.AddComponent<UserAccount>();
            account.accountManager = manager;
            account.username = name;
            account.password = password;
            // A true flag in the tuple gives Administrator, and false gives Standard.
            account.accountType = admin ? UserAccount.AccountType.Administrator : UserAccount.AccountType.Standard;
            account.nameText = Label("Name " + name, entry.gameObject, name);
            // userTexts gets the administrator mark at index 0 and the password mark at index 1,
            // for each account.
            account.userTexts.Add(Label("Admin Mark " + name, entry.gameObject, "Administrator"));
            account.userTexts.Add(Label("Password Mark " + name, entry.gameObject, "Password protected"));
            // userDirectories is made by FileExplorer, which Build runs earlier. If it were null,
            // Ui would leave this panel at the scene root.
            account.userDirectory = Panel("Dir " + name, userDirectories);
            // On click the listeners run in the order added: the account's info is loaded first,
            // then the list is hidden and the changes panel shown.
            entry.onClick.AddPersistentListener(account.UploadUserInfo);
            entry.onClick.AddPersistentListener(Hide(list));
            entry.onClick.AddPersistentListener(Show(changes));
            manager.userAccounts.Add(account);
        }
        // These indexes point into Accounts by position: 20 is its last entry, of 21. Reordering
        // or shortening the array changes which accounts the checks use, and an index past the end
        // throws.
        manager.removableAccounts.Add(manager.userAccounts[20]);
        manager.needsPassword.Add(manager.userAccounts[15]);
        manager.needsPassword.Add(manager.userAccounts[12]);
        manager.standardAccounts.Add(manager.userAccounts[19]);
        manager.standardAccounts.Add(manager.userAccounts[2]);
        manager.adminAccounts.Add(manager.userAccounts[4]);

        // The type panel is hidden until "Change Account Type" opens it.
        GameObject typePanel = Panel("Account Type Panel", page, false);
        ToggleGroup group = Ui("Account Type Group", typePanel).AddComponent<ToggleGroup>();
        // Both toggles share one ToggleGroup and start with Administrator on and Standard off.
        manager.standardToggle = Tog("Standard Toggle", typePanel, group, false);
        manager.adminToggle = Tog("Admin Toggle", typePanel, group, true);
        // makeChangesAccounts[0] holds the changes panel's labels and [1] holds the type panel's
        // labels. AccountInfo reads both toggles, so it must come after them.
        manager.makeChangesAccounts.Add(AccountInfo(manager, changes, "Info"));
        manager.makeChangesAccounts.Add(AccountInfo(manager, typePanel, "Type Info"));
        // accountInfoTMP[0] is the " Name" label, because AccountInfo adds the labels in the order
        // Name, Kind, Type, Password.
        manager.makeChangeUINameText = manager.makeChangesAccounts[0].accountInfoTMP[0];
        // Apply runs ChangeUserAccountType before going back to the changes panel; Cancel only
        // switches panels.
        Btn("Apply Account Type", typePanel, manager.ChangeUserAccountType, Hide(typePanel), Show(changes));
        Btn("Cancel Account Type", typePanel, Hide(typePanel), Show(changes));

        manager.usernameChangePanel = Panel("Username Panel", page, false);
        manager.newUsernameInputText = Field("NewUsername", manager.usernameChangePanel);
        // The warning starts hidden; only its GameObject is kept.
        manager.usernameNoSpacesText = Label("No Spaces Warning", manager.usernameChangePanel, "User names cannot contain spaces.", false).gameObject;
        Btn("Rename", manager.usernameChangePanel, manager.ChangeUsername);
        Btn("Cancel Rename", manager.usernameChangePanel, manager.ClearUsernameInput);

        GameObject passwordPanel = Panel("Password Panel", page, false);
        manager.passwordChangePanel = passwordPanel;
        manager.newPasswordInputText = Field("NewPassword", passwordPanel);
        manager.confirmPasswordInputText = Field("ConfirmPassword", passwordPanel);
        // Tab moves from the new password to the confirmation field.
        TabOrder(passwordPanel, manager.newPasswordInputText, manager.confirmPasswordInputText);
        manager.passwordDontMatchText = Label("Passwords Dont Match", passwordPanel, "The passwords you typed do not match.", false).gameObject;
        manager.passNotComplexText = Label("Password Not Complex", passwordPanel, "The password does not meet the password policy requirements.", false).gameObject;
        // Unlike the other two warnings, this one is kept as the text component itself and starts
        // hidden with empty text.
        manager.passCannotUpdateUGUI = Label("Cannot Update Password", passwordPanel, "", false);
        manager.passApplyButton = Btn("Apply Password", passwordPanel, manager.ChangeUserPassword);
        Btn("Cancel Password", passwordPanel, manager.ClearPasswordInputs);

        Btn("Change Name", changes, Hide(changes), Show(manager.usernameChangePanel));
        Btn("Change Password", changes, Hide(changes), Show(passwordPanel));
        Btn("Change Account Type", changes, Hide(changes), Show(typePanel));
        // Delete runs DeleteUserAccount, then returns to the account list.
        manager.deleteAccBtn = Btn("Delete Account", changes, manager.DeleteUserAccount, Hide(changes), Show(list));
        Btn("Back To Accounts", changes, Hide(changes), Show(list));
    }

    /// <summary>
    /// Adds the component to the given panel and copies the manager's toggles as they are at this
    /// call. Label names are the prefix plus the part, for example "Info" gives "Info Name".
    /// </summary>
    MakeChangesAccountInfoUI AccountInfo(UserAccountManager manager, GameObject panel, string name)
    {
        MakeChangesAccountInfoUI info = panel.AddComponent<MakeChangesAccountInfoUI>();
        info.userAccountManager = manager;
        info.adminToggle = manager.adminToggle;
        info.standardToggle = manager.standardToggle;
        foreach (string part in new[] { " Name", " Kind", " Type", " Password" })
        {
            // Only the Kind label gets text, "Local Account"; the other three start empty.
            info.accountInfoTMP.Add(Label(name + part, panel, part == " Kind" ? "Local Account" : ""));
        }
        return info;
    }

    void Programs()
    {
        GameObject page = ControlPage("Programs and Features", "Link Programs and Features", controlPath);
        // The manager sits on the page object itself.
        ProgramFeaturesManager manager = page.AddComponent<ProgramFeaturesManager>();
        manager.scoringSystem = scoring;
        GameObject list = Ui("Program List", page);
        foreach (string name in new[] { "Media Player", "Security Updates", "Coupon Toolbar" })
        {
            Button program = Btn(name, list);
            // The foreach variable is new on each pass, so each lambda passes its own button's
            // GameObject.
            program.onClick.AddPersistentListener(() => manager.LoadOptionsOnClick(program.gameObject));
            manager.programs.Add(program.gameObject);
        }
        manager.uninstallPanel = Panel("Uninstall Panel", page, false);
        manager.uninstallPanelText = Label("Uninstall Question", manager.uninstallPanel, "");
        // The Uninstall button only shows the confirmation panel, and it starts hidden.
        manager.uninstallButton = Btn("Uninstall", page, Show(manager.uninstallPanel));
        manager.uninstallButton.gameObject.SetActive(false);
        // Yes hides both the confirmation panel and the Uninstall button; No hides only the panel.
        manager.yesUninstallButton = Btn("Yes", manager.uninstallPanel, Hide(manager.uninstallPanel), Hide(manager.uninstallButton.gameObject));
        Btn("No", manager.uninstallPanel, Hide(manager.uninstallPanel));
    }

    // Administrative tools open the Local Security Policy window and its password policy.
    void SecurityPolicy()
    {
        // The Local Security Policy link opens window 6.
        GameObject page = ControlPage("Administrative Tools", "Link Administrative Tools", controlPath);
        WindowButton("Tool Local Security Policy", page, App.Task.Open, 6);
        Label("Tool Services", page, "Services");
        // This is the last ControlPage in Build's order, so every page made so far gets the other
        // pages' path buttons to deactivate.
        ControlPathButtons();

        AdminToolsManager tools = windows[6].AddComponent<AdminToolsManager>();
        // The Password Policy page starts visible and the Account Lockout page hidden.
        GameObject policy = AdminPage(tools, "Password Policy", true);
        GameObject lockout = AdminPage(tools, "Account Lockout Policy", false);
        Label("Lockout Threshold", lockout, "Account lockout threshold: 0 invalid logon attempts");

        // Each tuple assignment below takes the input field, display label and Ok and Apply
        // buttons from PolicyRow.
        LocalSecurityPolicies policies = windows[6].AddComponent<LocalSecurityPolicies>();
        policies.scoringSystem = scoring;
        (policies.passHistoryText, policies.passHistoryDisplayText, policies.enforcePassOkButton, policies.enforcePassApplyButton) =
            PolicyRow(policy, "History", "0 passwords remembered", policies.EnforcePassHistoryActiveCheck, policies.EnforcePassHistory);
        (policies.maxPassAgeText, policies.maxPassAgeDisplayText, policies.maxPassAgeOkButton, policies.maxPassAgeApplyButton) =
            PolicyRow(policy, "MaxAge", "42 days", policies.MaxPassAgeActiveCheck, policies.MaxPasswordAge);
        (policies.minPassAgeText, policies.minPassAgeDisplayText, policies.minPassAgeOkButton, policies.minPassAgeApplyButton) =
            PolicyRow(policy, "MinAge", "0 days", policies.MinPassAgeActiveCheck, policies.MinPasswordAge);
        (policies.minPassLengthText, policies.minPassLengthDisplayText, policies.minPassLengthOkButton, policies.minPassLengthApplyButton) =
            PolicyRow(policy, "MinLength", "0 characters", policies.MinPassLengthActiveCheck, policies.MinPasswordLength);
        // Complexity uses an Enabled and a Disabled toggle in one group, starting on Enabled,
        // instead of a typed value.
        policies.complexityEnabledDisplayText = Label("Complexity Display", policy, "Enabled");
        ToggleGroup group = Ui("Complexity Group", policy).AddComponent<ToggleGroup>();
        policies.complexityEnabledToggle = Tog("Complexity Enabled", policy, group, true);
        policies.complexityDisabledToggle = Tog("Complexity Disabled", policy, group, false);
        Btn("Complexity Ok", policy, policies.ComplexityRequirements);
        Btn("Complexity Cancel", policy, policies.CancelComplexityReqs);
    }

    // A policy's value field, its display and its Ok and Apply buttons, greyed until a value is typed.
    static (TMP_InputField, TextMeshProUGUI, Button, Button) PolicyRow(GameObject parent, string key, string shown, UnityAction check, UnityAction apply)
    {
        // The typed value is discarded; each edit runs the policy's check.
        TMP_InputField field = Field(key + "Input", parent, value => check());
        TextMeshProUGUI display = Label(key + " Display", parent, shown);
        // Ok and Apply call the same apply action.
        Button ok = Btn(key + " Ok", parent, apply);
        Button applyButton = Btn(key + " Apply", parent, apply);
        ok.interactable = false;
        applyButton.interactable = false;
        return (field, display, ok, applyButton);
    }

    GameObject AdminPage(AdminToolsManager tools, string name, bool open)
    {
        // Page adds the new page to adminToolsPanels before it calls this lambda, so Count - 1 is
        // this page's index: Password Policy gets 0 and Account Lockout Policy gets 1.
        return Page(name, "Tree " + name, tools.gameObject, open, tools.adminToolsPanels, (button, page) =>
        {
            AdminToolsButtons opener = button.gameObject.AddComponent<AdminToolsButtons>();
            (opener.adminToolsManager, opener.myPanel) = (tools, page);
            (opener.adminToolsPanelID, opener.adminToolsPanelName) = (tools.adminToolsPanels.Count - 1, name);
            // Page adds the returned ActivatePanel as the button's click listener.
            return opener.ActivatePanel;
        });
    }
}
