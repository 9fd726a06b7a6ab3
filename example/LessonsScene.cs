/*
 * Builds the desktop scene's lesson picker, tutorial panels, unique ID prompt and dialogue system
 * out of generated UI objects, wiring each button to a method of the component it drives. Lessons
 * makes one button, check box and dialogue trigger per lesson and keeps the triggers in
 * lessonTriggers. Dialogues later fills those same triggers with the eight lesson dialogues by
 * index. UniqueID adds listeners to beginButton and hands its scripts to tutorial, so Lessons and
 * Tutorial must run before it, and Lessons must run before Dialogues.
 */
using System.Collections.Generic;
using RedBlueGames.Tools.TextTyper;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Kit;

// The tutorial, the unique ID, the lesson manager and the dialogues, with placeholder content.
public partial class DesktopScene
{
    Button readMeButton;
    Button beginButton;
    TutorialManager tutorial;
    /// <summary>
    /// Lessons fills this with one trigger per lesson, so index i is lesson i. Dialogues assigns
    /// all[i] to entry i, so by then it must hold at least eight entries.
    /// </summary>
    readonly List<DialogueTrigger> lessonTriggers = new List<DialogueTrigger>();

    void Lessons()
    {
        GameObject window = windows[4];
        LessonSelectionManager lessons = window.AddComponent<LessonSelectionManager>();
        GameObject picker = Ui("Lesson Picker", window);
        lessons.warningMessage = Plain("Warning", window, "Choose a lesson first.");
        // The warning text starts disabled.
        lessons.warningMessage.enabled = false;
        // Entry i is the action of lesson button i. Its length (8) sets how many buttons, check
        // boxes and triggers the loop makes, so titles needs at least as many entries.
        UnityAction[] choose =
        {
            lessons.DialogueNumberZero, lessons.DialogueNumberOne, lessons.DialogueNumberTwo, lessons.DialogueNumberThree,
            lessons.DialogueNumberFour, lessons.DialogueNumberFive, lessons.DialogueNumberSix, lessons.DialogueNumberSeven
        };
        string[] titles = { "Getting Started", "User Accounts", "Passwords", "Policies", "Programs", "Malware", "Forensics", "Final Review" };
        // One pair of sprites is shared by all eight buttons and their hover components.
        Sprite normal = new Sprite("Lesson Button"), highlight = new Sprite("Lesson Button Highlight");
        GameObject triggers = Ui("Lesson Dialogues", null);
        for (int i = 0; i < choose.Length; i++)
        {
            Button button = Btn("Lesson " + i, picker, choose[i]);
            button.image.sprite = normal;
            // Each hover component gets both sprites, its own Animator and a one-item list with
            // this lesson's title label. For example, i = 2 makes "Lesson 2 Info" reading
            // "Passwords".
            MainLessonButtons hover = button.gameObject.AddComponent<MainLessonButtons>();
            hover.normalButton = normal;
            hover.highlightButton = highlight;
            hover.buttonAnimator = button.gameObject.AddComponent<Animator>();
            hover.objToActivateDeactivate = new List<GameObject> { Label("Lesson " + i + " Info", picker, titles[i], false).gameObject };
            // Check boxes are added in loop order, so check box i lines up with button i and
            // trigger i.
            lessons.checkBoxes.Add(Panel("Check " + i, picker, false));
            DialogueTrigger trigger = Ui("Lesson " + i + " Dialogue", triggers).AddComponent<DialogueTrigger>();
            lessons.dialogueTriggers.Add(trigger);
            // The same trigger goes both to the manager and to lessonTriggers, so Dialogues can
            // give it its dialogue afterwards.
            lessonTriggers.Add(trigger);
        }
        // This is kept in a field so UniqueID can add StartPressed to its clicks.
        beginButton = Btn("Begin", window, lessons.BeginLesson);
        string[] numbers = { "One", "Two", "Three", "Four", "Five", "Six", "Seven" };
        // Row k holds the deactivate and activate lists of dialogue k + 1. Lesson 0 has no row, so
        // the header loop below gives it no header.
        List<GameObject>[][] lists =
        {
            new[] { lessons.dOneObjsToDeactive, lessons.dOneObjsToActivate }, new[] { lessons.dTwoObjsToDeactive, lessons.dTwoObjsToActivate },
            new[] { lessons.dThreeObjsToDeactive, lessons.dThreeObjsToActivate }, new[] { lessons.dFourObjsToDeactive, lessons.dFourObjsToActivate },
            new[] { lessons.dFiveObjsToDeactive, lessons.dFiveObjsToActivate }, new[] { lessons.dSixObjsToDeactive, lessons.dSixObjsToActivate },
            new[] { lessons.dSevenObjsToDeactive, lessons.dSevenObjsToActivate }
        };
        // Each lesson hides the intro and the other headers, and shows its own header.
        GameObject intro = Label("Lesson Intro", window, "Choose a lesson, then press Begin.").gameObject;
        for (int i = 0; i < numbers.Length; i++)
        {
            GameObject header = Label("Dialogue " + numbers[i] + " Header", window, "Dialogue " + numbers[i], false).gameObject;
            // In each row, [1] is the activate list and [0] the deactivate list.
            lists[i][1].Add(header);
            lists[i][0].Add(intro);
            for (int j = 0; j < numbers.Length; j++)
            {
                if (j != i)
                {
                    // This puts header i into every other row's deactivate list. Over the whole
                    // loop, each row collects six headers plus the intro, seven entries in all.
                    // For example, "Dialogue Two" (i = 1) lands in the deactivate lists of One and
                    // of Three to Seven.
                    lists[j][0].Add(header);
                }
            }
        }
    }

    /// <summary>
    /// Builds a blocker, a welcome panel and two step panels on the canvas and chains them with
    /// Continue and Previous buttons. The desktop's Tutorial button starts the sequence.
    /// </summary>
    void Tutorial()
    {
        // This is stored in a field because UniqueID hands the unique ID scripts to it.
        tutorial = Ui("Tutorial Manager", null).AddComponent<TutorialManager>();
        tutorial.blockingPanel = Panel("Tutorial Blocker", canvas, false);
        GameObject welcome = Panel("Tutorial Welcome", canvas, false);
        tutorial.welcomePanel = welcome;
        Label("Welcome Text", welcome, "Welcome! This short tutorial shows you around the desktop.");
        GameObject step1 = Panel("Tutorial Step 1", canvas, false);
        Label("Step 1 Text", step1, "Click an icon on the desktop to open its window.");
        GameObject step2 = Panel("Tutorial Step 2", canvas, false);
        Label("Step 2 Text", step2, "Open the Score Report to see your points.");
        // The lambdas capture the panel objects: Continue on welcome passes step1, and Previous on
        // step1 passes welcome back. step2 has no Continue, only End Tutorial.
        Btn("Welcome Continue", welcome, () => tutorial.ContinueTutorial(step1));
        Btn("Step 1 Previous", step1, () => tutorial.PreviousPanel(welcome));
        Btn("Step 1 Continue", step1, () => tutorial.ContinueTutorial(step2));
        Btn("Step 2 Previous", step2, () => tutorial.PreviousPanel(step1));
        Btn("End Tutorial", step2, tutorial.EndTutorial);
        // Panels are registered in the order blocker, welcome, step 1, step 2. The blocker is also
        // held in blockingPanel.
        tutorial.tutorialPanels.AddRange(new[] { tutorial.blockingPanel, welcome, step1, step2 });
        Btn("Tutorial", desktop, tutorial.ActivateTutorial);
    }

    /// <summary>
    /// Builds the agreement prompt and the three-part unique ID entry, then hooks the pop-up to
    /// readMeButton and beginButton. It reads tutorial and beginButton, so Tutorial and Lessons
    /// must have run first.
    /// </summary>
    void UniqueID()
    {
        // One blocker serves both the pop-up, as agreeUniqueIDBlockingPanel, and SetUniqueID, as
        // blockingPanel.
        GameObject blocker = Panel("Agreement Blocker", canvas, false);
        GameObject agreement = Panel("Agreement Panel", canvas, false);
        Label("Agreement Text", agreement, "I agree to work on this image alone and to enter my own unique ID.");
        GameObject idPanel = Panel("Unique ID Panel", canvas, false);
        SetUniqueID setUniqueID = idPanel.AddComponent<SetUniqueID>();
        UniqueIDPopUp uniqueIDPopUp = Ui("Unique ID PopUp", null).AddComponent<UniqueIDPopUp>();
        uniqueIDPopUp.setUniqueIDScript = setUniqueID;
        uniqueIDPopUp.agreementPanel = agreement;
        uniqueIDPopUp.agreeUniqueIDBlockingPanel = blocker;
        uniqueIDPopUp.uniqueIDPanel = idPanel;
        // Agree gets two actions, Agreed and ActivateUniqueIDPanel.
        Btn("Agree", agreement, uniqueIDPopUp.Agreed, uniqueIDPopUp.ActivateUniqueIDPanel);
        setUniqueID.uIDHintText = Label("UID Hint", idPanel, "");
        TMP_InputField[] fields = new TMP_InputField[3];
        // This makes three fields, UID1 to UID3, of up to four characters each, so an ID has at
        // most twelve characters in three groups.
        for (int i = 0; i < 3; i++)
        {
            TMP_InputField field = Field("UID" + (i + 1), idPanel);
            field.characterLimit = 4;
            // field is declared inside the loop body, so each lambda captures its own field. The
            // changed value is ignored, and SetUpper gets the field itself.
            field.onValueChanged.AddPersistentListener(value => setUniqueID.SetUpper(field));
            fields[i] = field;
        }
        (setUniqueID.uniqueIDInput1, setUniqueID.uniqueIDInput2, setUniqueID.uniqueIDInput3) = (fields[0], fields[1], fields[2]);
        TabOrder(idPanel, fields);
        Btn("Submit", idPanel, setUniqueID.SetID);
        setUniqueID.scoringManager = scoring;
        setUniqueID.scoreReportUniqueIDTxt = reportUniqueID;
        setUniqueID.blockingPanel = blocker;
        setUniqueID.successPanel = Panel("UID Success Panel", canvas, false);
        Label("Success Text", setUniqueID.successPanel, "Your unique ID was accepted.");
        uniqueIDPopUp.readMeArrow = Panel("Read Me Arrow", canvas, false);
        uniqueIDPopUp.startButtonArrow = Panel("Start Arrow", canvas, false);
        // Ok hides the success panel and then shows the Read Me arrow through the pop-up.
        Btn("Success Ok", setUniqueID.successPanel, Hide(setUniqueID.successPanel), uniqueIDPopUp.ActivateReadMeArrow);
        // readMeButton must already refer to a button here. beginButton comes from Lessons.
        readMeButton.onClick.AddPersistentListener(uniqueIDPopUp.ReadMePressed);
        beginButton.onClick.AddPersistentListener(uniqueIDPopUp.StartPressed);
        // Both scripts go to the manager that Tutorial built.
        tutorial.uIDPUpScript = uniqueIDPopUp;
        tutorial.setUniqueIDScript = setUniqueID;
    }

    // A dialogue as the inspector holds it: arrays are empty, never null.
    static Dialogue Talk(string name, params string[] sentences)
    {
        // sentences is the params array itself, and flags left out keep their false default. A
        // caller switches a feature on by setting its flag together with the matching arrays, as
        // Dialogues does with tuple assignments.
        return new Dialogue
        {
            name = name, sentences = sentences, helpSentences = new string[0], countToActivation = new int[0],
            countToDeactivation = new int[0], countToAnimation = new int[0], objectsToActivate = new GameObject[0],
            objectsToDeactivate = new GameObject[0], objectsToAnimate = new GameObject[0], userButtonInputs = new Button[0], sceneToLoad = ""
        };
    }

    /// <summary>
    /// Puts a DialogueTrigger holding dialogue on a new UI object under parent. Callers use the
    /// returned trigger's gameObject as a nextDialogue or its TriggerDialogue as a button action.
    /// </summary>
    static DialogueTrigger Trigger(string name, GameObject parent, Dialogue dialogue)
    {
        DialogueTrigger trigger = Ui(name, parent).AddComponent<DialogueTrigger>();
        trigger.dialogue = dialogue;
        return trigger;
    }

    /// <summary>
    /// Builds the shared dialogue box with its text, Continue and Help controls, then the extra
    /// triggers and the eight lesson dialogues. It hands lesson i's dialogue to lessonTriggers[i],
    /// so Lessons must run first.
    /// </summary>
    void Dialogues()
    {
        DialogueManager manager = Ui("Dialogue Manager", null).AddComponent<DialogueManager>();
        GameObject box = Panel("Dialogue Box", canvas, false);
        box.AddComponent<DialogueImage>();
        // The manager receives the box's Image component, not its GameObject.
        manager.dialogueBox = box.GetComponent<Image>();
        manager.dialogueText = Plain("Dialogue Text", box, "");
        manager.dialogueText.gameObject.AddComponent<DialogueText>();
        // The text object carries DialogueText and TextTyper alongside its text component.
        manager.dialogueText.gameObject.AddComponent<TextTyper>();
        Button next = Btn("Continue", box, manager.Continue);
        ContButtonGlow glow = next.gameObject.AddComponent<ContButtonGlow>();
        next.gameObject.AddComponent<Outline>();
        next.gameObject.AddComponent<Animator>();
        glow.normalImage = new Sprite("Continue Button");
        next.image.sprite = glow.normalImage;
        // Each window's DragAndDropWindow gets the box's RectTransform in childRectsToFront, so
        // every entry of windows is expected to carry that component.
        foreach (GameObject window in windows)
        {
            window.GetComponent<DragAndDropWindow>().childRectsToFront.Add((RectTransform)box.transform);
        }
        manager.helpBox = Panel("Help Box", box);
        manager.helpText = Plain("Help Text", manager.helpBox, "");
        // help sits on the Help button's own object, so the GetComponent<Button>() below returns
        // that button. Its click runs ActOrDeact on a list holding only helpBox.
        ActivateDeactivateObjs help = Btn("Help", box).gameObject.AddComponent<ActivateDeactivateObjs>();
        help.actAndDeactObjs.Add(manager.helpBox);
        help.GetComponent<Button>().onClick.AddPersistentListener(help.ActOrDeact);

        GameObject others = Ui("Other Dialogues", null);
        Trigger("Greeting", others, Talk("Greeting", "Hello! I will guide you through securing this computer.", "Open the Lesson Manager to begin."));
        // Greeting is the only trigger under others when these two lines run, so both lookups
        // reach it.
        others.GetComponentInChildren<DialogueTrigger>().beginOnStart = true;
        others.GetComponentInChildren<DialogueTrigger>().startTime = 1f;

        // Lesson 0: an arrow shown at step 1 and hidden at step 2, with help for each step.
        GameObject arrow = Panel("Lesson Arrow", canvas, false);
        // The three sentences match the three help sentences one to one. finalActivation and
        // finalDeactivation repeat the single counts, 1 and 2.
        Dialogue first = Talk("Getting Started", "Lesson 0, line 1.", "Lesson 0, line 2: see the arrow.", "Lesson 0, line 3.");
        (first.activatesObjects, first.objectsToActivate, first.countToActivation, first.finalActivation) = (true, new[] { arrow }, new[] { 1 }, 1);
        (first.deactivatesObjects, first.objectsToDeactivate, first.countToDeactivation, first.finalDeactivation) = (true, new[] { arrow }, new[] { 2 }, 2);
        (first.requiresHelp, first.helpSentences) = (true, new[] { "Help for step 0.", "Help for step 1.", "Help for step 2." });

        // Lesson 1: a question answered by buttons, each starting its own dialogue.
        Dialogue question = Talk("User Accounts", "Lesson 1: should every account have a password?");
        // Each answer dialogue lives on its own trigger under others, and only the two buttons are
        // attached to the question.
        question.userInputOptions = true;
        DialogueTrigger yes = Trigger("Answer Yes Dialogue", others, Talk("Right", "Right: every account needs a password."));
        DialogueTrigger no = Trigger("Answer No Dialogue", others, Talk("Wrong", "Not quite: an account without a password is open to anyone."));
        // Both answer buttons are created inside the dialogue box and switched off just below, so
        // they start hidden.
        question.userButtonInputs = new[] { Btn("Answer Yes", box, yes.TriggerDialogue), Btn("Answer No", box, no.TriggerDialogue) };
        foreach (Button answer in question.userButtonInputs)
        {
            answer.gameObject.SetActive(false);
        }

        // Lesson 2 chains into its second part.
        Dialogue chained = Talk("Passwords", "Lesson 2, part 1.");
        // nextDialogue takes the part-two trigger's GameObject, not the trigger itself.
        chained.startsNewDialogue = true;
        chained.nextDialogue = Trigger("Lesson 2 Part 2", others, Talk("Passwords, part 2", "Lesson 2, part 2.")).gameObject;

        // Lesson 3 animates a sphere at step 1; its clip sets the flag that starts the sphere's dialogue.
        GameObject animated = Ui("Animated Sphere", null);
        animated.transform.localPosition = new Vector3(3000, 300, 0);
        animated.AddComponent<BoxCollider>();
        // The box collider lets a ray reach this sphere. triggersByAnimation is set here, while
        // byClick below keeps its default.
        ManualDialogueTrigger byAnimation = animated.AddComponent<ManualDialogueTrigger>();
        (byAnimation.cam, byAnimation.triggersByAnimation, byAnimation.dialogue) = (mainCamera, true, Talk("Sphere", "The sphere has moved into view."));
        animated.AddComponent<Animator>().clip = () => byAnimation.TriggerDialogue = true;
        // animStartTime holds one delay, 2, for this object's single animation.
        animated.AddComponent<TriggerAnimations>().animStartTime = new[] { 2f };
        // countToAnimation {1} and finalAnimation 1 both point at the second sentence, the one
        // that asks the player to watch.
        Dialogue animating = Talk("Policies", "Lesson 3, line 1.", "Lesson 3, line 2: watch the sphere.");
        (animating.startsAnimation, animating.objectsToAnimate, animating.countToAnimation, animating.finalAnimation) = (true, new[] { animated }, new[] { 1 }, 1);

        // Lesson 4 shows a verify button at once; a sphere can be clicked for its own dialogue.
        GameObject clickable = Ui("Clickable Sphere", null);
        clickable.transform.localPosition = new Vector3(3000, -300, 0);
        clickable.AddComponent<BoxCollider>();
        ManualDialogueTrigger byClick = clickable.AddComponent<ManualDialogueTrigger>();
        (byClick.cam, byClick.dialogue) = (mainCamera, Talk("Clicked", "You clicked the sphere."));
        Button verifyButton = Btn("Verify", canvas);
        // The Verify button starts inactive. showsVerify lists it with count 0, its first and only
        // sentence.
        verifyButton.gameObject.SetActive(false);
        VerifyDialogueTrigger verify = verifyButton.gameObject.AddComponent<VerifyDialogueTrigger>();
        (verify.dialogue, verify.dialogueBox) = (Talk("Verified", "Your answer was checked."), box);
        verify.hints.Add("Look at the user list again.");
        // Clicking Verify runs TriggeringDialogue on the component that was given the dialogue box
        // above.
        verifyButton.onClick.AddPersistentListener(verify.TriggeringDialogue);
        Dialogue showsVerify = Talk("Programs", "Lesson 4: press Verify when you are done.");
        (showsVerify.activatesObjects, showsVerify.objectsToActivate, showsVerify.countToActivation) = (true, new[] { verifyButton.gameObject }, new[] { 0 });

        // Lesson 7 ends the game: it chains into its last line, and the certificate loads 3 s after it.
        Dialogue last = Talk("Final Review", "Lesson 7: well done.");
        // sceneToLoad must match a name registered in Scenes.Register, where "Certificate" is
        // index 2.
        Dialogue certificate = Talk("Certificate", "Your certificate is ready.");
        (certificate.loadsNextScene, certificate.sceneToLoad, certificate.endTime) = (true, "Certificate", 3f);
        (last.startsNewDialogue, last.nextDialogue) = (true, Trigger("Lesson 7 Part 2", others, certificate).gameObject);

        // The order matches titles in Lessons, from "Getting Started" to "Final Review". Lessons 5
        // and 6 get one-line dialogues with nothing else set.
        Dialogue[] all = { first, question, chained, animating, showsVerify, Talk("Malware", "Lesson 5."), Talk("Forensics", "Lesson 6."), last };
        for (int i = 0; i < all.Length; i++)
        {
            // lessonTriggers needs at least eight entries here, or the List indexer throws
            // ArgumentOutOfRangeException.
            lessonTriggers[i].dialogue = all[i];
        }
    }
}
