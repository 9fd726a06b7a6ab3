using UnityEngine;

/// <summary>
/// Starts its dialogue through the DialogueManager singleton, either from a button or automatically
/// on Start.
/// </summary>
public class DialogueTrigger : MonoBehaviour
{
    public bool beginOnStart = false;
    public float startTime = 0;
    public Dialogue dialogue; //Reference to scriptable dialogue object to set up variables for DialogueManager.cs

    public void TriggerDialogue()
    {
        DialogueManager.Instance.EndInputDialogue();
        DialogueManager.Instance.StartDialogue(dialogue);
    }

    private void Start()
    {
        if (beginOnStart)
        {
            // Delayed by startTime seconds; the method is looked up by name, so renaming
            // TriggerDialogue breaks this call.
            Invoke("TriggerDialogue", startTime);
        }
    }

}
