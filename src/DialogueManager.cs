using UnityEngine;
using TMPro;
using RedBlueGames.Tools.TextTyper;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

/// <summary>
/// Singleton that plays one Dialogue at a time: it queues its sentences and, as the player
/// continues, shows, hides and animates the objects listed for each step.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Seconds that must pass after a Continue before the next one is accepted.
    /// </summary>
    public float continueTimeLimit = 1;
    public bool canContinue = true;

    //Dialogue
    private Dialogue currentDialogue = null;
    /// <summary>
    /// When true, StartDialogue leaves the help text as it is instead of clearing it.
    /// </summary>
    public bool freeplayDialogueManager = false;
    public Text dialogueText;
    public Image dialogueBox;
    bool dialogueInputOption = false;
    Button[] userButtonInputs;

    //New Dialogue
    bool startsDialogue = false;
    private Dialogue newDialogue;

    //Animation
    [Header("Animation Info")]
    bool loadsNextScene = false;
    bool startsAnim = false;
    float endLevelTime = 2.5f;
    int animationNumber = 0; //Used for Value animCount
    int objectAnimated = 0;
    GameObject[] allObjectsToAnimate;
    string sceneToLoad;

    //Dialogue Events
    public int continuesPressed = 0;
    /// <summary>
    /// Counts down while canContinue is false; once it reaches zero or below, Continue is accepted
    /// again.
    /// </summary>
    public float lastContinuePressed = 1f;

    //Object Activation
    [Header("Object Activation")]
    private int activationNumber = 0; //Used for Value activationCount
    private int objectActivated = 0;
    private GameObject[] allObjectsToActivate;
    bool activateObject = false;

    //Object Deactivation
    [Header("Object Deactivation")]
    private GameObject[] allObjectsToDeactivate;
    private int deactivationNumber = 0; //Used for Value deactivateCount
    private int objectDeactivated = 0;
    bool deactivateObjects = false;

    //Help Dialogue
    [Header("Help Section (For story mode)")]
    public GameObject helpBox;
    public Text helpText;
    bool requiresHelp = false;
    string[] helpDialogue;

    //TextType dialogue
    TextTyper textTyper;
    private Queue<string> sentences;

    //Singleton
    public static DialogueManager Instance { get; set; }
    /// <summary>
    /// The first instance becomes Instance and any later one destroys its whole GameObject, so only
    /// one manager handles Continue and trigger calls.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Created here rather than in Awake, so StartDialogue must not run before this Start, or
        // sentences is still null.
        sentences = new Queue<string>();

        if (helpBox != null)
        {
            helpBox.SetActive(false);
        }

        if (dialogueBox == null)
        {
            // Falls back to the scene's DialogueImage and DialogueText markers when no references
            // are set in the inspector; each marker must exist in the scene.
            dialogueBox = FindObjectOfType<DialogueImage>().GetComponent<Image>();
        }
        if (dialogueText == null) 
        {
            dialogueText = FindObjectOfType<DialogueText>().GetComponent<Text>();
        }

        // The TextTyper has to sit on the same object as dialogueText.
        textTyper = dialogueText.GetComponent<TextTyper>();
        
    }

    // Update is called once per frame
    void Update()
    {
        //Skips dialogue when space is pressed.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            textTyper.Skip();
        }
    }

    /// <summary>
    /// The cooldown ticks only while canContinue is false, so the timer stays where it stopped
    /// until the next Continue resets it.
    /// </summary>
    private void FixedUpdate()
    {
        if (!canContinue)
        {
            lastContinuePressed = lastContinuePressed - Time.deltaTime;
        }
        if (lastContinuePressed <= 0)
        {
            canContinue = true;
        }
    }

    /// <summary>
    /// Loads a Dialogue asset and resets every step counter and index to zero, so each dialogue
    /// starts counting its own steps from the beginning.
    /// </summary>
    public void StartDialogue(Dialogue dialogue)
    {
        // Zero is the step at which the opening activations, deactivations, animations and help
        // line are applied.
        continuesPressed = 0; //Makes upOne not true
        //Sets the current dialogue and which level and objects to activate in Unity
        currentDialogue = dialogue;

        //Holds the current value at which a new object will be activated
        activationNumber = 0;

        //Holds the current value at which a new object will be deactivated
        deactivationNumber = 0;

        //Holds the current value at which the animation will play
        animationNumber = 0;

        //Checks if the object activates objects
        activateObject = currentDialogue.activatesObjects;
        //Saves the objects that will be activated at which point in the array
        allObjectsToActivate = currentDialogue.objectsToActivate;
        //Provides a value for which position in the array the next object to activate is held.
        objectActivated = 0;

        //Value for the object that was deactivated
        objectDeactivated = 0;

        //Value for the object that was animated
        objectAnimated = 0;

        //Starts a new dialogue after current one in this manager.
        startsDialogue = currentDialogue.startsNewDialogue;
        //Gains the turn on next dialogue bool from dialogue Scriptable Object
        requiresHelp = currentDialogue.requiresHelp;

        // nextDialogue must carry a DialogueTrigger, because its dialogue is fetched here, before
        // the current one ends.
        if (startsDialogue)
        {
            //Gets the dialogue from the next dialogue game object that is referenced from the Scriptable Object
            newDialogue = currentDialogue.nextDialogue.GetComponent<DialogueTrigger>().dialogue;
        }

        //Checks if the animation will play
        startsAnim = currentDialogue.startsAnimation;
        //Sets all the objects to animated
        allObjectsToAnimate = currentDialogue.objectsToAnimate;


        //Sets all the objects to deactivate
        deactivateObjects = currentDialogue.deactivatesObjects;
        //Grabs the objects to deactivate from the Scriptable Objects Script.
        allObjectsToDeactivate = currentDialogue.objectsToDeactivate;


        // Sentences left over from a dialogue that was cut short are dropped.
        sentences.Clear(); //Clears the queue at the beginning of "another" dialogue

        if (helpText != null && !freeplayDialogueManager)
        {
            helpText.text = ""; //Clears the help text
        }

        //Grabs the help dialogue from the scriptable objects.
        helpDialogue = currentDialogue.helpSentences;

        // Shows the help line for step zero right away.
        if (helpBox && helpText != null &&  requiresHelp)
        {
            ProvideHelp();
        }

        //Grabs more info from the dialogue scriptable object
        dialogueInputOption = currentDialogue.userInputOptions;
        // Buttons listed here are shown once every sentence has been displayed, but only if
        // userInputOptions is set.
        userButtonInputs = currentDialogue.userButtonInputs;
        loadsNextScene = currentDialogue.loadsNextScene;
        // Seconds to wait before loadsNextScene changes the scene.
        endLevelTime = currentDialogue.endTime;

        //Provides more info to the dialogue manager
        ActivateWithoutContinues();
        // These three run at step zero, before any Continue, so objects tied to count zero react
        // as soon as the dialogue starts.
        DeactivateObjects();
        PlayAnimations();

        //Enqueues the different sentences from the current dialogue.
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }


        //Added to activate the dialogue box disabled in the unknow scene.
        if (!dialogueBox.gameObject.activeSelf)
        {
            dialogueBox.gameObject.SetActive(true);
        }

        //If the text is disabled it enables it. This is to allow faster testing in the scenes
        if (dialogueText.enabled == false)
        {
            dialogueText.enabled = true;
        }
        
        //Displays the next sentence based on queue
        DisplayNextSentence();
    }

    /// <summary>
    /// Shows the next sentence. On an empty queue it either ends the dialogue or, for input
    /// dialogues, hides the text and shows the answer buttons.
    /// </summary>
    public void DisplayNextSentence()
    {
        //If dialogue doesn't use input options, process the next function.
        if (dialogueInputOption == false)
        {
            //If there are no more sentences the dialogue ends
            if (sentences.Count == 0)
            {
                sentences.Clear(); //Clears out the sentences in anticipation for "another" dialogue
                EndDialogue();
                return;
            }
        }

        //If dialogue uses input options, process the next function
        else if (dialogueInputOption == true)
        {
            //When the dialogue goes through all sentences they stop appearing and the buttons appear
            if (sentences.Count == 0)
            {
                //Ends the dialogue coroutine
                sentences.Clear(); //Clears out the sentences in anticipation for "another" dialogue

                // Hiding the text leaves only the buttons on screen; StartDialogue turns the text
                // back on for the next dialogue.
                dialogueText.enabled = false;

                //Starts the user input option part of the dialogue.
                StartInputDialogue();
            }
        }
        //Types out the dialogue with thr Textyper
        if (sentences.Count > 0)
        {
            string sentence = sentences.Dequeue();
            dialogueText.text = sentence;
            // The text is typed out; Space in Update shows it all at once.
            textTyper.TypeText(dialogueText.text, -0.5f);
        }
    }
    //Starts the options portion of the dialogue. Button options associated with lines of code.
    public void StartInputDialogue()
    {
        //Activates buttons
        foreach (Button button in userButtonInputs)
        {
            button.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the answer buttons of the current dialogue. Triggers call this before StartDialogue,
    /// so it still acts on the previous buttons.
    /// </summary>
    public void EndInputDialogue()
    {
        //Deactivates buttons if options are not null
        if (userButtonInputs != null)
        {
            foreach (Button button in userButtonInputs)
            {
                button.gameObject.SetActive(false);
            }
        }  
    }
    //Ends the dialogue
    private void EndDialogue()
    {
        // Read before chaining, as StartDialogue sets loadsNextScene for the next dialogue.
        bool loadsScene = loadsNextScene;
        //If dialogue has another dialogue, call the Start dialogue function with the next dialogue
        if (startsDialogue == true)
        {
            StartDialogue(newDialogue);
        }
        //Deactivates the dialogue box and the dialogue text
        else
        {
            dialogueText.enabled = false;
            dialogueBox.gameObject.SetActive(false);
        }

        //Loads the scene when the varaible for loadsNextScene is true (This could be utilized for other Scene changes likely.
        if (loadsScene == true)
        {
            StartCoroutine(LoadNextSceneEnum());
        }

    }

    private IEnumerator LoadNextSceneEnum()
    {
        // The flag is read again after the wait because a dialogue started during the delay may
        // have cleared it.
        yield return new WaitForSeconds(endLevelTime);
        if (loadsNextScene == true)
        {
            SceneManager.LoadScene(currentDialogue.sceneToLoad);
        }
    }

    /// <summary>
    /// Advances one step if the cooldown is over. The counter stops once it reaches the largest of
    /// finalActivation, finalDeactivation and finalAnimation.
    /// </summary>
    public void Continue() //Counter to see which dialogue the player is on, while they're going along with the dialogue.
    {
        if (canContinue)
        {
            if (continuesPressed < currentDialogue.finalActivation || continuesPressed < currentDialogue.finalDeactivation || continuesPressed < currentDialogue.finalAnimation)
            {
                continuesPressed++;
            }

            if (helpBox && helpText != null && requiresHelp)
            {
                ProvideHelp();
            }

            //Lines of code below provide the next behaviour of the dialogue
            DisplayNextSentence();
            ActivateObjects();
            PlayAnimations();
            DeactivateObjects();
            canContinue = false;
            // Starts the cooldown again, which makes quick repeated presses count as a single
            // step.
            lastContinuePressed = continueTimeLimit;

        }
    }

    /// <summary>
    /// For each entry in countToActivation that equals the current step, the next object in the
    /// list is turned on, in list order. For example, counts {1,1,3} switch on two objects at step
    /// 1 and the third at step 3.
    /// </summary>
    public void ActivateObjects()
    {
        if (activateObject == true)
        {
            //Runs through every object I want to obtain to see if the condition has been met
            for (int i = 0; i < allObjectsToActivate.Length; i++)
            {
                //Goes through top object to bottom object
                if (continuesPressed == currentDialogue.countToActivation[activationNumber])
                {
                    // countToActivation has to hold at least one count per object, ordered to
                    // match the objects.
                    allObjectsToActivate[objectActivated].SetActive(true);
                    if (objectActivated < allObjectsToActivate.Length - 1) //Checks to make sure the objectActivated value is less than the length -1 
                    {
                        objectActivated++;
                        if (activationNumber < currentDialogue.countToActivation.Length -1) //Makes sure value doesn't get too big. Shouldn't be an issue but to avoid errors
                        {
                            activationNumber++;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same scheme as ActivateObjects for hiding objects, but it returns at the first count that
    /// doesn't match the current step.
    /// </summary>
    public void DeactivateObjects() 
    {
        if (deactivateObjects == true)
        {
            for (int i = 0; i < allObjectsToDeactivate.Length; i++)
            {
                //Goes through top object to bottom object
                if (continuesPressed == currentDialogue.countToDeactivation[deactivationNumber])
                {
                    allObjectsToDeactivate[objectDeactivated].SetActive(false);
                    if (objectDeactivated < allObjectsToDeactivate.Length - 1) //Checks to make sure the objectActivated value is less than the length -1 
                    {
                        objectDeactivated++;
                        if (deactivationNumber < currentDialogue.countToDeactivation.Length - 1) //Makes sure value doesn't get too big. Shouldn't be an issue but to avoid errors
                        {
                            deactivationNumber++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs at the start of the dialogue to handle objects whose activation count is zero.
    /// </summary>
    public void ActivateWithoutContinues() //In case the object needs to activate upon the beginning of the dialogue.
    {
        if (activateObject == true)
        {
            //Checks to make sure the value is less than or equal to values
            if (continuesPressed <= currentDialogue.finalActivation)
            {
                if (continuesPressed == currentDialogue.countToActivation[activationNumber])
                {
                    //Runs through every object I want to obtain to see if the condition has been met
                    for (int i = 0; i < allObjectsToActivate.Length; i++)
                    {
                        //Goes through top object to bottom object
                        if (continuesPressed == currentDialogue.countToActivation[activationNumber])
                        {
                            allObjectsToActivate[objectActivated].SetActive(true);
                            if (objectActivated < allObjectsToActivate.Length - 1) //Checks to make sure the objectActivated value is less than the length -1 
                            {
                                objectActivated++;
                                if (activationNumber < currentDialogue.countToActivation.Length - 1) //Makes sure value doesn't get too big. Shouldn't be an issue but to avoid errors
                                {
                                    activationNumber++;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    //Play the animation
    public void PlayAnimations()
    {
        // Each matching step starts the next object's TriggerAnimations; the object must have that
        // component.
        if (startsAnim == true)
        {
            //Runs through every object I want to obtain to see if the condition has been met
            for (int i = 0; i < allObjectsToAnimate.Length; i++)
            {
                //Goes through top object to bottom object
                if (objectAnimated < allObjectsToAnimate.Length && continuesPressed == currentDialogue.countToAnimation[animationNumber])
                {
                    allObjectsToAnimate[objectAnimated].GetComponent<TriggerAnimations>().StartAnimEnum();
                    // Moves past the last object too, so it is not started again.
                    objectAnimated++;
                    if (animationNumber < currentDialogue.countToAnimation.Length - 1) //Makes sure value doesn't get too big. Shouldn't be an issue but to avoid errors
                    {
                        animationNumber++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the help sentence whose index equals the current step; steps beyond the end of the
    /// array leave the last text in place.
    /// </summary>
    public void ProvideHelp()
    {

        //Runs through every object I want to obtain to see if the condition has been met
        for (int i = 0; i < helpDialogue.Length; i++)
        {
            //Goes through top object to bottom object
            if (continuesPressed == i)
            {
                helpText.text = helpDialogue[i];
            }
        }
    }
}
