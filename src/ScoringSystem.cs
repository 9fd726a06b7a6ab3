/*
 * Keeps the player's score and shows a timed notice for each change. Start subscribes AddPoints
 * and SubtractPoints to the GameEvents point events. Each call starts its own coroutine that waits
 * five seconds, brings the notice panel to the front, plays a sound, triggers its animation,
 * updates the totals and report texts, and hides the panel eight seconds later. Coroutines run
 * independently, so overlapping notices each hide the panel on their own timer.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ScoringSystem : MonoBehaviour
{
    public List<TextMeshProUGUI> penaltiesList = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> securityFixesList = new List<TextMeshProUGUI>();
    public GameObject scoringReportPanel;
    public GameObject youScoredPanel;
    /// <summary>
    /// When left unassigned in the inspector, Awake falls back to the RectTransform on
    /// youScoredPanel.
    /// </summary>
    [SerializeField]
    private RectTransform scoredPanelRectTransform;
    public AudioSource audioSource;
    public AudioClip scoreAudio;
    public AudioClip alarmAudio;
    public TextMeshProUGUI scoredPanelText;
    public TextMeshProUGUI pointsReceivedText;
    public TextMeshProUGUI totalPenaltiesText;
    public TextMeshProUGUI totalSecurityFixesText;

    /// <summary>
    /// currentPoints equals points gained minus points lost and can go below zero: a 10-point
    /// penalty with nothing gained yet gives -10.
    /// </summary>
    private int currentPoints;
    private int totalPointsGained;
    private int totalPointsLost;
    private int totalPenalties;
    private int totalSecurityFixes;


    private void Awake()
    {
        if (scoredPanelRectTransform == null)
        {
            scoredPanelRectTransform = youScoredPanel.GetComponent<RectTransform>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        GameEvents.current.addPoints += AddPoints;
        GameEvents.current.subtractPoints += SubtractPoints;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void AddPoints(int points)
    {
        // For a call at t = 0, the notice shows and the score changes at 5 seconds, and the notice
        // hides at 13 seconds.
        StartCoroutine(AddPointsEnum(points));
    }

    public void SubtractPoints(int points)
    {
        StartCoroutine(SubtractPointsEnum(points));
    }

    public void NotifyInvalidUniqueID()
    {
        StartCoroutine(InvalidUniqueIDEnum());
    }

    IEnumerator AddPointsEnum(int points)
    {
        yield return new WaitForSeconds(5f);
        scoredPanelRectTransform.SetAsLastSibling();
        
        youScoredPanel.SetActive(true);
        scoredPanelText.text = "You Gained Points!";


        // The clip is skipped while the source reports it is playing, so notices that arrive close
        // together may be silent.
        if(audioSource.isPlaying == false)
        {
            audioSource.PlayOneShot(scoreAudio);
        }

        youScoredPanel.GetComponent<Animator>().SetTrigger("Play Animation");

        currentPoints += points;
        totalPointsGained += points;
        // Counts calls, not distinct fixes. Example: after gains of 10 and then 5, the texts read
        // 15 out of 100 points received and 2 out of 14 scored security issues fixed, for a gain
        // of 15 points.
        totalSecurityFixes++;

        //Changes the visual text
        pointsReceivedText.text = currentPoints + " out of 100 points received";
        totalSecurityFixesText.text = totalSecurityFixes + " out of 14 scored security issues fixed, for a gain of " + totalPointsGained + " points:";
        

        yield return new WaitForSeconds(8f);
        
        youScoredPanel.SetActive(false);
    }

    IEnumerator SubtractPointsEnum(int points)
    {
        yield return new WaitForSeconds(5f);
        scoredPanelRectTransform.SetAsLastSibling();
        youScoredPanel.SetActive(true);
        scoredPanelText.text = "You Lost Points!";

        if (audioSource.isPlaying == false)
        {
            audioSource.PlayOneShot(alarmAudio, 0.1f);
        }
        youScoredPanel.GetComponent<Animator>().SetTrigger("Play Animation");

        currentPoints -= points;
        totalPointsLost += points;
        totalPenalties++;

        pointsReceivedText.text = currentPoints + " out of 100 points received";
        totalPenaltiesText.text = totalPenalties + " penalties assessed, for a loss of " + totalPointsLost + " points:";

        yield return new WaitForSeconds(8f);

        youScoredPanel.SetActive(false);
    }

    IEnumerator InvalidUniqueIDEnum()
    {
        // Unlike the point notices, this one leaves every total unchanged and does not move the
        // panel to the front.
        yield return new WaitForSeconds(5f);
        youScoredPanel.SetActive(true);
        scoredPanelText.text = "Invalid Unique ID!";

        if (audioSource.isPlaying == false)
        {
            audioSource.PlayOneShot(alarmAudio, 0.1f);
        }
        youScoredPanel.GetComponent<Animator>().SetTrigger("Play Animation");

        yield return new WaitForSeconds(8f);

        youScoredPanel.SetActive(false);
    }


}
