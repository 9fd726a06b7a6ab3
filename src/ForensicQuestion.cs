/*
 * Checks a typed answer on Save. Any non-empty entry shows the saved panel for 5 seconds, and an
 * exact, case-sensitive match to fqAnswer adds 10 points and shows entry 9 of the scoring system's
 * securityFixesList.
 */
using System;
using TMPro;
using UnityEngine;

public class ForensicQuestion : MonoBehaviour
{
    public string fqAnswer = "dwalker";
    public ScoringSystem scoringSystem;
    public TMP_InputField fqAnswerInput;
    public GameObject savedPanel;
    public bool hasScored = false;

    void Start()
    {
        if(scoringSystem == null)
        {
            scoringSystem = GetComponent<ScoringSystem>();
        }
    }

    void Update()
    {
        
    }

    public void Save()
    {
        if(fqAnswerInput.text != "")
        {
            savedPanel.SetActive(true);
            if (fqAnswerInput.text.Equals(fqAnswer))
            {
                // hasScored stops repeated correct saves from adding the points again.
                if(!hasScored)
                {
                    hasScored = true;
                    GameEvents.current.AddPoints(10);
                    scoringSystem.securityFixesList[9].gameObject.SetActive(true);
                }
            }
            Invoke("CloseSavePanel", 5f);
        }
    }

    public void CloseSavePanel()
    {
        savedPanel.SetActive(false);
    }
}
