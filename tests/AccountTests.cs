using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scoring, user accounts and the local security policy (J12 to J14).
public class AccountTests
{
    static bool Active(string name) => Play.Find(name).activeSelf;

    static void OpenAccounts()
    {
        Play.Start();
        Play.Do("click Icon Control Panel", "click Link User Accounts");
    }

    static void SetPassword(string account, string password, string confirm = null)
    {
        if (Active("Account Changes"))
        {
            Play.Do("click Back To Accounts");
        }
        Play.Do("click Icon Control Panel", "click Account " + account, "click Change Password",
            "type NewPassword " + password, "type ConfirmPassword " + (confirm ?? password), "click Apply Password");
    }

    static void Policy(string field, string value)
    {
        Play.Do("click Icon Local Security Policy", "type " + field + "Input " + value, "click " + field + " Ok");
    }

    // J12: a gain shows its pop-up on top 5 s later with the score sound and animation, updates the
    // totals, and hides 8 s after that; a loss does the same with the alarm, which plays once while
    // it lasts.
    [Fact]
    public void PointsShowPopUpSoundAndTotals()
    {
        Play.Start();
        Play.Do("right FreeMoney.exe", "click Context Delete", "wait 4.9");
        Assert.False(Active("Score PopUp"));
        Play.Do("wait 0.2");
        Assert.True(Active("Score PopUp"));
        Assert.Equal("You Gained Points!", Play.Text("PopUp Text"));
        Transform popUp = Play.Find("Score PopUp").transform;
        Assert.Equal(popUp.parent.childCount - 1, popUp.GetSiblingIndex());
        Assert.Equal(new[] { "Play Animation" }, Play.Get<Animator>("Score PopUp").triggers);
        Assert.Equal("1 out of 14 scored security issues fixed, for a gain of 5 points:", Play.Text("Fixes Total"));
        Play.Do("wait 8");
        Assert.False(Active("Score PopUp"));
        OpenAccounts();
        Play.Do("click Account dwalker", "click Delete Account", "wait 5.1");
        Assert.Equal("You Lost Points!", Play.Text("PopUp Text"));
        Assert.Equal("-10 out of 100 points received", Play.Text("Points Received"));
        Assert.Equal("2 penalties assessed, for a loss of 10 points:", Play.Text("Penalties Total"));
        Assert.Single(Play.Get<AudioSource>("Audio").played, clip => clip.name == "Alarm Sound");
    }

    // J12: the invalid unique ID notice comes 5 s later and changes no score.
    [Fact]
    public void InvalidUniqueIDNoticeKeepsScore()
    {
        Play.Start();
        Play.Find("Scoring System").GetComponent<ScoringSystem>().NotifyInvalidUniqueID();
        Play.Do("wait 5.1");
        Assert.Equal("Invalid Unique ID!", Play.Text("PopUp Text"));
        Assert.Equal("0 out of 100 points received", Play.Text("Points Received"));
    }

    // J13: a listed account given a password of 10 or more characters scores 5 and its fix, once.
    [Fact]
    public void ListedAccountPasswordScoresOnce()
    {
        OpenAccounts();
        SetPassword("nyoung", "Harbor77xyz");
        Assert.True(Play.Get<UserAccount>("Account nyoung").passwordProtected);
        Assert.True(Active("Password Mark nyoung"));
        SetPassword("nyoung", "Harbor88xyz");
        Play.Do("wait 5.1");
        Assert.Equal("5 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 1"));
        SetPassword("kclark", "Harbor77x");
        Play.Do("wait 5.1");
        Assert.Equal("Harbor77x", Play.Get<UserAccount>("Account kclark").password);
        Assert.False(Active("Fix 11"));
    }

    // J13: the password rules with complexity on, each refusal with its message.
    [Theory]
    [InlineData("Ab1!xyz", null, "Password Not Complex")]
    [InlineData("Xnyoung12", null, "Password Not Complex")]
    [InlineData("harbor77x", null, "Password Not Complex")]
    [InlineData("Harbor77x", "Harbor77y", "Passwords Dont Match")]
    public void PasswordRulesRefuse(string password, string confirm, string message)
    {
        OpenAccounts();
        SetPassword("nyoung", password, confirm);
        Assert.True(Active(message));
        Assert.Equal("", Play.Get<UserAccount>("Account nyoung").password);
    }

    // J13: a space in a new name shows the warning, an empty name does nothing, another renames.
    [Fact]
    public void RenameRules()
    {
        OpenAccounts();
        Play.Do("click Account dwalker", "click Change Name", "type NewUsername d walker", "click Rename");
        Assert.True(Active("No Spaces Warning"));
        Play.Do("type NewUsername", "click Rename");
        Assert.True(Active("Username Panel"));
        Play.Do("type NewUsername dwalker2", "click Rename");
        Assert.Equal("dwalker2", Play.Text("Name dwalker"));
        Assert.Equal("dwalker2", Play.Text("Info Name"));
        Assert.False(Active("Username Panel"));
    }

    // J13: demoting the listed administrators and promoting the listed standard user score once each.
    [Fact]
    public void AccountTypeChangesScoreOnce()
    {
        OpenAccounts();
        foreach (string change in new[] { "savitar Standard", "asmith Standard", "cwhite Admin", "savitar Admin", "savitar Standard" })
        {
            string[] parts = change.Split(' ');
            Play.Do("click Account " + parts[0], "click Change Account Type", "click " + parts[1] + " Toggle", "click Apply Account Type", "click Back To Accounts");
        }
        Play.Do("wait 5.1");
        Assert.Equal("20 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 2") && Active("Fix 3") && Active("Fix 4"));
        Assert.False(Active("Admin Mark savitar"));
        Assert.True(Active("Admin Mark cwhite"));
    }

    // J13: the player's own account can't be deleted; the removable one scores 10, and only the first
    // wrong deletion costs two penalties of 5; a listed account keeps its fix after an earlier one goes.
    [Fact]
    public void DeletionScoresAndPenalises()
    {
        OpenAccounts();
        Play.Do("click Account jdoe");
        Assert.False(Play.Get<Button>("Delete Account").interactable);
        Play.Do("click Back To Accounts", "click Account hacker", "click Delete Account");
        Assert.False(Active("Dir hacker") || Active("Account hacker"));
        Play.Do("click Account lhall", "click Delete Account", "click Account pscott", "click Delete Account", "wait 5.1");
        Assert.Equal("0 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 0") && Active("Penalty 0") && Active("Penalty 1"));
        Assert.Equal("2 penalties assessed, for a loss of 10 points:", Play.Text("Penalties Total"));
        SetPassword("nyoung", "Harbor77xyz");
        Assert.True(Active("Fix 1") && !Active("Fix 11"));
    }

    // J14: Ok and Apply are greyed outside each policy's range; the maximum age bounds the minimum.
    [Fact]
    public void PolicyRangesGreyButtons()
    {
        Play.Start();
        Play.Do("click Icon Local Security Policy", "type HistoryInput 25", "type MinLengthInput 15", "type MaxAgeInput 1000", "type MinAgeInput 5");
        Assert.False(Play.Get<Button>("History Ok").interactable || Play.Get<Button>("MinLength Apply").interactable
            || Play.Get<Button>("MaxAge Ok").interactable || Play.Get<Button>("MinAge Ok").interactable);
        Play.Do("type HistoryInput 24", "type MinLengthInput 14", "type MaxAgeInput 30", "click MaxAge Ok", "type MinAgeInput 29");
        Assert.True(Play.Get<Button>("History Ok").interactable && Play.Get<Button>("MinLength Apply").interactable
            && Play.Get<Button>("MinAge Ok").interactable);
        Play.Do("type MinAgeInput 30");
        Assert.False(Play.Get<Button>("MinAge Apply").interactable);
    }

    // J14: each policy scores once inside its range; disabling complexity costs 10 once, and Cancel
    // puts the toggles back.
    [Fact]
    public void PoliciesScoreOnce()
    {
        Play.Start();
        Policy("History", "4");
        Policy("History", "5");
        Policy("History", "6");
        Policy("MaxAge", "91");
        Policy("MaxAge", "90");
        Policy("MinAge", "9");
        Policy("MinAge", "30");
        Policy("MinLength", "10");
        Assert.Equal("10 characters", Play.Text("MinLength Display"));
        Play.Do("click Complexity Disabled", "click Complexity Cancel");
        Assert.True(Play.Get<Toggle>("Complexity Enabled").isOn);
        Play.Do("click Complexity Disabled", "click Complexity Ok", "click Complexity Enabled", "click Complexity Ok",
            "click Complexity Disabled", "click Complexity Ok", "wait 5.1");
        Assert.Equal("Disabled", Play.Text("Complexity Display"));
        Assert.Equal("15 out of 100 points received", Play.Text("Points Received"));
        Assert.True(Active("Fix 5") && Active("Fix 7") && Active("Fix 8") && Active("Fix 13") && Active("Penalty 3"));
    }

    // J14: the policies reach the accounts, also before User Accounts first opens: a minimum length
    // refuses a shorter password, complexity off accepts one class, and a minimum age locks a changed
    // password.
    [Fact]
    public void PoliciesReachAccounts()
    {
        Play.Start();
        Policy("MinLength", "12");
        Play.Do("click Icon Control Panel", "click Link User Accounts");
        SetPassword("nyoung", "Harbor77xyz");
        Assert.True(Active("Password Not Complex"));
        Play.Do("click Cancel Password", "click Complexity Disabled", "click Complexity Ok");
        SetPassword("nyoung", "harborharbor");
        Assert.Equal("harborharbor", Play.Get<UserAccount>("Account nyoung").password);
        Policy("MaxAge", "90");
        Policy("MinAge", "3");
        Play.Do("click Icon Control Panel", "click Back To Accounts", "click Account nyoung", "click Change Password", "wait 2");
        Assert.Equal("Cannot update user's password for 3 days.", Play.Text("Cannot Update Password"));
        Assert.False(Play.Get<Button>("Apply Password").interactable);
        Play.Do("click Cancel Password", "click Back To Accounts", "click Account dwalker", "click Change Password", "wait 2");
        Assert.True(Play.Get<Button>("Apply Password").interactable);
    }
}
