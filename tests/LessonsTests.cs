using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial, the unique ID, the lessons and the dialogues (J18 to J21).
public class LessonsTests
{
    static bool Active(string name) => Play.Find(name).activeSelf;

    static int Index(string name) => Play.Find(name).transform.GetSiblingIndex();

    // Starts the desktop once the greeting has begun, with the lesson manager open.
    static void StartLesson(string lesson)
    {
        Play.Start();
        Play.Do("wait 1.1", "click Icon Lesson Manager", "click " + lesson, "click Begin", "key Space");
    }

    // J18: the welcome shows over the blocker; Continue and Previous step through the panels; End hides
    // them and opens the agreement; the desktop button shows the tutorial again on top.
    [Fact]
    public void TutorialStepsAndEnds()
    {
        Play.Start();
        Assert.True(Active("Tutorial Blocker") && Active("Tutorial Welcome"));
        Assert.True(Index("Tutorial Welcome") > Index("Tutorial Blocker"));
        Play.Do("click Welcome Continue", "click Step 1 Previous");
        Assert.True(Active("Tutorial Welcome") && Active("Tutorial Blocker"));
        Assert.False(Active("Tutorial Step 1"));
        Play.Do("click Welcome Continue", "click Step 1 Continue", "click End Tutorial");
        Assert.False(Active("Tutorial Step 2") || Active("Tutorial Blocker"));
        Assert.True(Active("Agreement Panel") && Active("Agreement Blocker"));
        Play.Do("click Tutorial");
        Assert.True(Active("Tutorial Welcome"));
        Assert.Equal(Play.Find("Canvas").transform.childCount - 1, Index("Tutorial Welcome"));
    }

    // J19: the right ID, typed in lower case, is accepted: the blocker goes, the report shows it, and
    // the guide arrows follow the read-me and the lesson start; the tutorial's end asks no more.
    [Fact]
    public void UniqueIDAcceptedAndArrowsGuide()
    {
        Play.Start();
        Play.Do("click Welcome Continue", "click Step 1 Continue", "click End Tutorial", "click Agree");
        Assert.False(Active("Agreement Panel"));
        string id = Regex.Match(Play.Text("UID Hint"), @"^Your Unique ID: (\w{4})-(\w{4})-(\w{4})$").Groups[0].Value.Substring(16);
        Assert.Equal(Play.Get<SetUniqueID>("Unique ID Panel").generatedUniqueID, id.Replace("-", ""));
        Play.Do("type UID1 " + id.Substring(0, 4).ToLower() + "xyz", "type UID2 " + id.Substring(5, 4).ToLower());
        Assert.Equal(id.Substring(0, 4), Play.Text("UID1"));
        Play.Do("type UID3 " + id.Substring(10, 4), "click Submit");
        Assert.False(Active("Agreement Blocker") || Active("Unique ID Panel"));
        Assert.True(Active("UID Success Panel"));
        Assert.Equal(id, Play.Text("Report Unique ID"));
        Play.Do("click Success Ok");
        Assert.True(Active("Read Me Arrow"));
        Play.Do("click Read Me");
        Assert.False(Active("Read Me Arrow"));
        Assert.True(Active("Start Arrow"));
        Play.Do("click Icon Lesson Manager", "click Begin");
        Assert.False(Active("Start Arrow"));
        Play.Do("click Tutorial", "click Welcome Continue", "click Step 1 Continue", "click End Tutorial");
        Assert.False(Active("Agreement Panel"));
    }

    // J19: a wrong ID is written as invalid, the blocker stays, and the notice comes 5 s later.
    [Fact]
    public void WrongUniqueIDKeepsBlocker()
    {
        Play.Start();
        Play.Do("click Welcome Continue", "click Step 1 Continue", "click End Tutorial", "click Agree",
            "type UID1 0000", "type UID2 0000", "type UID3 000", "click Submit", "wait 5.1");
        Assert.Equal("Invalid Unique ID", Play.Text("Report Unique ID"));
        Assert.True(Active("Agreement Blocker") && Active("Unique ID Panel"));
        Assert.Equal("Invalid Unique ID!", Play.Text("PopUp Text"));
    }

    // J20: Begin without a lesson shows the warning; lesson One shows its own objects.
    [Fact]
    public void LessonsNeedAChoiceAndShowTheirObjects()
    {
        Play.Start();
        Play.Do("click Icon Lesson Manager", "click Begin");
        Assert.True(Play.Get<Text>("Warning").enabled);
        Play.Do("click Lesson 1", "click Begin");
        Assert.True(Active("Dialogue One Header"));
        Assert.False(Active("Dialogue Two Header") || Active("Lesson Intro"));
        Play.Do("click Lesson 5", "click Begin", "key Space");
        Assert.Equal("Lesson 5.", Play.Text("Dialogue Text"));
        Assert.False(Active("Dialogue One Header"));
    }

    // J21: a sentence is typed out and Space shows it whole; Continue is taken once a second; objects
    // show and hide at their steps, each step with its help line; the glow follows the cooldown.
    [Fact]
    public void DialogueStepsActivateAndHelp()
    {
        Play.Start();
        Play.Do("wait 1.3");
        string typed = Play.Text("Dialogue Text");
        Assert.InRange(typed.Length, 1, 10);
        Assert.StartsWith(typed, "Hello! I will guide you through securing this computer.");
        Play.Do("key Space");
        Assert.Equal("Hello! I will guide you through securing this computer.", Play.Text("Dialogue Text"));
        Play.Do("click Icon Lesson Manager", "click Lesson 0", "click Begin", "key Space");
        Assert.Equal("Help for step 0.", Play.Text("Help Text"));
        Play.Do("click Continue", "click Continue", "key Space");
        Assert.Equal("Lesson 0, line 2: see the arrow.", Play.Text("Dialogue Text"));
        Assert.True(Active("Lesson Arrow"));
        Assert.False(Play.Get<Outline>("Continue").enabled || Play.Get<Animator>("Continue").enabled);
        Play.Do("wait 1");
        Assert.True(Play.Get<Outline>("Continue").enabled && Play.Get<Animator>("Continue").enabled);
        Play.Do("click Continue");
        Assert.False(Active("Lesson Arrow"));
        Assert.Equal("Help for step 2.", Play.Text("Help Text"));
        Play.Do("wait 1", "click Continue");
        Assert.False(Active("Dialogue Box"));
    }

    // J21: answer buttons come after the last sentence and start their dialogue; a dialogue chains to
    // its next one.
    [Fact]
    public void AnswersAndChaining()
    {
        StartLesson("Lesson 1");
        Play.Do("click Continue");
        Assert.False(Play.Get<Text>("Dialogue Text").enabled);
        Assert.True(Active("Answer Yes") && Active("Answer No"));
        Play.Do("click Answer No", "key Space");
        Assert.False(Active("Answer Yes"));
        Assert.Equal("Not quite: an account without a password is open to anyone.", Play.Text("Dialogue Text"));
        Play.Do("wait 1", "click Lesson 2", "click Begin", "wait 1", "click Continue", "key Space");
        Assert.Equal("Lesson 2, part 2.", Play.Text("Dialogue Text"));
    }

    // J21: an animated object's clip sets its trigger's flag, which starts its dialogue once, even
    // after a further Continue; a click on the sphere starts its dialogue once; the verify button is
    // greyed for its first frame and for 3 s after a press.
    [Fact]
    public void AnimationClickAndVerifyTriggers()
    {
        StartLesson("Lesson 3");
        Play.Do("wait 1", "click Continue", "wait 1", "click Continue", "wait 0.9");
        Assert.Empty(Play.Get<Animator>("Animated Sphere").triggers);
        Play.Do("wait 0.2", "key Space");
        Assert.Equal(new[] { "Play Animation" }, Play.Get<Animator>("Animated Sphere").triggers);
        Assert.Equal("The sphere has moved into view.", Play.Text("Dialogue Text"));
        Assert.False(Play.Get<ManualDialogueTrigger>("Animated Sphere").TriggerDialogue);
        Play.Do("click Clickable Sphere", "key Space");
        Assert.Equal("You clicked the sphere.", Play.Text("Dialogue Text"));
        Play.Do("wait 1", "click Continue", "click Clickable Sphere");
        Assert.False(Active("Dialogue Box"));
        Assert.Single(Play.Get<Animator>("Animated Sphere").triggers);
        Play.Do("click Lesson 4", "click Begin");
        Assert.False(Play.Get<Button>("Verify").interactable);
        Play.Do("wait 0.1", "click Verify", "key Space");
        Assert.Equal("Your answer was checked.", Play.Text("Dialogue Text"));
        Assert.False(Play.Get<Button>("Verify").interactable);
        Play.Do("wait 3");
        Assert.True(Play.Get<Button>("Verify").interactable);
    }

    // J21: the last lesson chains into its last line and loads the certificate 3 s after that ends.
    [Fact]
    public void LastDialogueLoadsCertificate()
    {
        StartLesson("Lesson 7");
        Play.Do("wait 1", "click Continue", "wait 3.1");
        Assert.Equal("Your certificate is ready.", Play.Text("Dialogue Text"));
        Play.Do("click Continue", "wait 2.9");
        Assert.NotNull(Play.Find("Taskbar"));
        Play.Do("wait 0.2");
        Assert.NotNull(Play.Find("Exporter"));
    }
}
