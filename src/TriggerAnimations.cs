/*
 * Plays an Animator trigger after a delay, stepping through animStartTime so that successive calls
 * use successive delays, with the last one repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerAnimations : MonoBehaviour
{
    public Animator animator;
    public float[] animStartTime;
    public int currentAnimTime = 0;

    // Start is called before the first frame update
    void Start()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
    }

    private void Update()
    {
    }

    public void StartAnimEnum()
    {
        // The coroutine reads its delay before this increment, so delays {0.5, 2} give 0.5, then
        // 2, then 2.
        StartCoroutine(PlayAnimationEnum());
        if(currentAnimTime < animStartTime.Length - 1)
        {
            currentAnimTime++;
        }
    }

    private IEnumerator PlayAnimationEnum()
    {
        yield return new WaitForSeconds(animStartTime[currentAnimTime]);
        animator.SetTrigger("Play Animation");
    }
}
