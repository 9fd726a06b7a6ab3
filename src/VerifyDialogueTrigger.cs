using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Verify button for an answer: it can start a dialogue and holds hints and a wrong-answer count.
/// The button is greyed out while verifyCoolDown is still running.
/// </summary>
public class VerifyDialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    public bool TriggerDialogue;
    public bool providesHint = false; //if checked true by a sphere. If checked true by a dialogue checks box will have no function
    public float verifyMaxTime = 3f;
    public Text dialogueBoxText;
    public int wrongAnswerCounter = 0;

    float verifyCoolDown;
    public bool realButton = true;
    Button verifyButton;

    [TextArea(2, 10)]
    public List<string> hints = new List<string>();

    public GameObject hintObject;
    public GameObject dialogueBox;

    public void TriggeringDialogue()
    {
        // A press greys the button for verifyMaxTime.
        verifyCoolDown = verifyMaxTime;
        DialogueManager.Instance.EndInputDialogue();
        DialogueManager.Instance.StartDialogue(dialogue);
    }

    private void OnEnable()
    {
        // Only a real UI Button is looked up; when realButton is false, Update's interactable
        // toggling does nothing.
        if (realButton == true)
        {
            verifyButton = GetComponent<Button>();
        }
    }

    private void Start()
    {
        //Attempting to get the txt component which contains hints and alert to user.
        if(dialogueBox != null)
        {
            dialogueBoxText = dialogueBox.GetComponentInChildren<Text>();
        }

    }

    private void Update()
    {
        // The button stays disabled until the cooldown is below zero, so a value of exactly 0
        // still blocks it for one frame.
        if (verifyCoolDown >= 0)
        {
            verifyCoolDown -= Time.deltaTime;
            if (verifyButton != null)
            {
                verifyButton.interactable = false;
            }
        }
        else
        {
            if(verifyButton != null)
            {
                verifyButton.interactable = true;
            }
        }
    }
}
