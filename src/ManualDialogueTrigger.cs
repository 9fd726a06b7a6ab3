using UnityEngine;

/// <summary>
/// Starts a dialogue either when this object's collider is clicked or when an animation sets
/// TriggerDialogue.
/// </summary>
public class ManualDialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    public Camera cam;
    /// <summary>
    /// Serialized so an animation clip can key it; Update reacts on the first frame it is true.
    /// </summary>
    public bool TriggerDialogue; //Used for trigger by animation
    public bool triggersByAnimation = false; //Toggles Trigger Dialogue from being toggled by animation. To allow for bot trigger methods.

    public void TriggeringDialogue()
    {
        DialogueManager.Instance.EndInputDialogue();
        DialogueManager.Instance.StartDialogue(dialogue);
    }

    private void Update()
    {
        //Provides the ability to trigger the dialogue manual by pressing on the GameObject instead of waiting for an animation to play before activating the dialogue.
        if (triggersByAnimation == false)
        {
            RaycastHit hit;

            // Clicks are tested only against this object's own collider, and the collider is
            // disabled after the first hit, so each object starts its dialogue only once.
            if (Input.GetMouseButtonDown(0))
            {
                //Is the mouse hovering the object?
                if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    //Is the mouse hovering the object that this script is attached?
                    if (hit.collider.gameObject == gameObject)
                    {
                        //Does it have a collider? If so does it have it enabled?
                        if (gameObject.GetComponent<Collider>().enabled == true)
                        {
                            TriggeringDialogue();
                            //Disables the collider to prevent a repeating dialogue from being sent from the dialogue manager.
                            gameObject.GetComponent<Collider>().enabled = false;
                        }
                    }
                }
            }
        }
        //Trigger the animation via an animator controller. This script and the script containing a trigger animation controller.
        else
        {
            // Stays true until CheckForHit resets it, which makes the dialogue start only once per
            // time the animation sets it.
            if (TriggerDialogue == true)
            {
                CheckForHit();
            }
        }
    }

    //Checks to see if this object is triggering the dialogue through animation. Could expand to add more objects if multiple are going through someones line and one is animating.
    public void CheckForHit() //Trigger by animation.
    {
        // Clears the flag and disables the collider above it, so the same dialogue is not started
        // again on the next frame.
        TriggeringDialogue();
        //This if statement due to the dialogue playing repeatedly when this bool is triggered by an animation.
        //Likely why the TriggerDialogue toggled but regardless its important to trigger the false again.
        if (TriggerDialogue == true)
        {
            //Ensures the collider is not null and that if it is, its disabled.
            if (gameObject.GetComponentInParent<Collider>() != null)
            {
                gameObject.GetComponentInParent<Collider>().enabled = false;
            }
            TriggerDialogue = false;
        }
    }
}
