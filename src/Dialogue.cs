using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so a dialogue is edited as data in the Inspector of its owner.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string name;
    /// <summary>
    /// Each string is one dialogue step.
    /// </summary>
    [TextArea(2, 10)] public string[] sentences; //normal sentences
    [TextArea(2, 10)] public string[] helpSentences; //if needed, sentences for requiring help
    public bool userInputOptions; //if dialogue has options for user to click (this one covers buttons only!)
    public bool loadsNextScene; //if dialogue loads the next scene
    public bool startsAnimation; //if dialogue has animation to start
    public bool activatesObjects; //if dialogue has objects to activate
    public bool deactivatesObjects; //if dialogue has objects to deactivate
    public bool startsNewDialogue; //if the dialogue starts the next one
    public bool requiresHelp; //if dialogue requires help (for failsafes purposes)
    /// <summary>
    /// Used with finalActivation as a progress value that triggers objectsToActivate.
    /// </summary>
    public int[] countToActivation; //keeps in track if the char reachers certain conditions for certain activations
    public int[] countToDeactivation; //keeps in track if the char reachers certain conditions for certain deactivations
    public int[] countToAnimation; //keeps in track if the char reachers certain conditions for certain animations
    /// <summary>
    /// No logic shown reads this value.
    /// </summary>
    public float endTime;
    public string sceneToLoad; //what scene is the next
    public int finalActivation, finalDeactivation, finalAnimation; //once char reaches certain conditions to activate/deactivate objects/animate
    /// <summary>
    /// Only used when startsNewDialogue is set.
    /// </summary>
    public GameObject nextDialogue; //next dialogue component gameobject
    public GameObject[] objectsToActivate; //what objects will be activated (after countTo[blank])
    public GameObject[] objectsToDeactivate; //what objects will be deactivated (after countTo[blank])
    public GameObject[] objectsToAnimate; //what objects will be animated (after countTo[blank])
    /// <summary>
    /// Only meaningful when userInputOptions is true.
    /// </summary>
    public Button[] userButtonInputs; //the buttons the user can click for input-based dialogue
}
