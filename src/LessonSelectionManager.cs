/*
 * Starts one of eight tutorial lessons chosen from a menu. Selection buttons call the
 * DialogueNumber methods to record a choice. BeginLesson then either shows a warning when nothing
 * is chosen or calls ChooseLesson. ChooseLesson switches scene objects off and on from the chosen
 * lesson's lists and starts the entry of dialogueTriggers whose index equals the enum's numeric
 * value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LessonSelectionManager : MonoBehaviour
{
    /// <summary>
    /// Zero to Seven have the values 0 to 7 and serve as indexes into dialogueTriggers, so that
    /// list needs eight entries for Seven to work; None (8) means no lesson is chosen.
    /// </summary>
    public enum DialogueNumber {Zero, One, Two, Three, Four, Five, Six, Seven, None}//Container for current available tutorial numbers
    public DialogueNumber dialogueNumber = DialogueNumber.None; //Logs the last pressed dialogue number

    /// <summary>
    /// BeginLesson shows this when no lesson has been chosen; this class only ever enables it.
    /// </summary>
    public Text warningMessage;

    [Header("Lists")]
    public List<GameObject> checkBoxes = new List<GameObject>();

    [Header("Dialogue")]
    public List<DialogueTrigger> dialogueTriggers = new List<DialogueTrigger>();
    public List<VerifyDialogueTrigger> verifyDialogueTriggers = new List<VerifyDialogueTrigger>();


    [Header("Activate or Deactivate Dialogue One")]
    public List<GameObject> dOneObjsToDeactive = new List<GameObject>();
    public List<GameObject> dOneObjsToActivate = new List<GameObject>(); 

    [Header("Activate or Deactivate Dialogue Two")]
    public List<GameObject> dTwoObjsToDeactive = new List<GameObject>();
    public List<GameObject> dTwoObjsToActivate = new List<GameObject>();

    [Header("Activate or Deactivate Dialogue Three")]
    public List<GameObject> dThreeObjsToDeactive = new List<GameObject>();
    public List<GameObject> dThreeObjsToActivate = new List<GameObject>();

    [Header("Activate or Deactivate Dialogue Four")]
    public List<GameObject> dFourObjsToDeactive = new List<GameObject>();
    public List<GameObject> dFourObjsToActivate = new List<GameObject>();

    [Header("Activate or Deactivate Dialogue Five")]
    public List<GameObject> dFiveObjsToDeactive = new List<GameObject>();
    public List<GameObject> dFiveObjsToActivate = new List<GameObject>();

    [Header("Activate or Deactivate Dialogue Six")]
    public List<GameObject> dSixObjsToDeactive = new List<GameObject>();
    public List<GameObject> dSixObjsToActivate = new List<GameObject>();

    [Header("Activate or Deactivate Dialogue Seven")]
    public List<GameObject> dSevenObjsToDeactive = new List<GameObject>();
    public List<GameObject> dSevenObjsToActivate = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        // This overwrites any inspector value, so every run starts with no lesson chosen, and
        // BeginLesson warns until a selection button is pressed.
        dialogueNumber = DialogueNumber.None;
    }

    public void ChooseLesson()
    {
        // None has no case, so nothing happens for it; BeginLesson already filters it out.
        switch (dialogueNumber)
        {
            case DialogueNumber.Zero:
                // Unlike the other cases, Zero starts the dialogue before toggling objects, and it
                // reuses the dialogue One lists. StartDialogue already switches on or off the
                // objects its dialogue marks for the start. So for lesson Zero these lists
                // override those changes, while in the other cases the dialogue's start-time
                // changes are applied after the lists.
                dialogueTriggers[0].TriggerDialogue();

                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dOneObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dOneObjsToActivate)
                {
                    @object.SetActive(true);
                }
                break;
            // These are the same lists as in Zero, but here they are toggled first, so the
            // dialogue starts with these objects already set.
            case DialogueNumber.One:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dOneObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dOneObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[1].TriggerDialogue();
                break;
            case DialogueNumber.Two:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dTwoObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dTwoObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[2].TriggerDialogue();
                break;
            case DialogueNumber.Three:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dThreeObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dThreeObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[3].TriggerDialogue();
                break;
            case DialogueNumber.Four:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dFourObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dFourObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[4].TriggerDialogue();
                break;
            case DialogueNumber.Five:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dFiveObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dFiveObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[5].TriggerDialogue();
                break;
            case DialogueNumber.Six:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dSixObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dSixObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[6].TriggerDialogue();
                break;
            case DialogueNumber.Seven:
                //Deactivates game objects provided in the list.
                foreach (GameObject @object in dSevenObjsToDeactive)
                {
                    @object.SetActive(false);
                }
                //Activates game objects provided in the list.
                foreach (GameObject @object in dSevenObjsToActivate)
                {
                    @object.SetActive(true);
                }
                dialogueTriggers[7].TriggerDialogue();
                break;
        }
    }

    public void BeginLesson()
    {
        // With no choice made, only the warning text is enabled, and only if one is assigned; no
        // lesson starts.
        if (dialogueNumber == DialogueNumber.None)
        {
            if (warningMessage != null)
            {
                warningMessage.enabled = true;
            }
        }
        else
        {
            // dialogueNumber is not reset here, so pressing begin again restarts the same lesson
            // without a new choice.
            ChooseLesson();
        }
    }

    /// <summary>
    /// Each of these methods only records a choice for BeginLesson; a later selection overwrites
    /// the earlier one, and none starts anything by itself.
    /// </summary>
    public void DialogueNumberZero()
    {
        dialogueNumber = DialogueNumber.Zero;
    }
    public void DialogueNumberOne()
    {
        dialogueNumber= DialogueNumber.One;
    }
    public void DialogueNumberTwo()
    {
        dialogueNumber = DialogueNumber.Two;
    }
    public void DialogueNumberThree()
    {
        dialogueNumber = DialogueNumber.Three;
    }
    public void DialogueNumberFour()
    {
        dialogueNumber = DialogueNumber.Four;
    }
    public void DialogueNumberFive()
    {
        dialogueNumber = DialogueNumber.Five;
    }
    public void DialogueNumberSix()
    {
        dialogueNumber = DialogueNumber.Six;
    }
    public void DialogueNumberSeven()
    {
        dialogueNumber = DialogueNumber.Seven;
    }
}
