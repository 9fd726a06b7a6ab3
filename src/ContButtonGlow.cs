/*
 * Polls the dialogue manager every frame and makes the continue button glow, through its Outline
 * and Animator, only while the dialogue can continue.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContButtonGlow : MonoBehaviour
{
    public Sprite normalImage;
    public Image btnImage;

    private void Start()
    {
        if(btnImage == null)
        {
            btnImage = GetComponent<Image>();
        }
    }

    void Update()
    {
        if(DialogueManager.Instance != null)
        {
            if(DialogueManager.Instance.canContinue)
            {
                // The Animator state is checked first, so the components change only when
                // canContinue changes and not on every frame.
                if(!GetComponent<Animator>().enabled)
                {
                    GetComponent<Outline>().enabled = true;
                    GetComponent<Animator>().enabled = true;
                }
            }
            else
            {
                if(GetComponent<Animator>().enabled)
                {
                    GetComponent<Outline>().enabled = false;
                    GetComponent<Animator>().enabled = false;
                    // Disabling the Animator leaves whatever sprite it last set, so the resting
                    // sprite is put back.
                    btnImage.sprite = normalImage;
                }
            }
        }
    }
}
