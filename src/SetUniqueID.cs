/*
 * Generates a random 12-character ID when the object wakes, shows it as a hint, and checks that
 * the three input fields typed together match it. On a match, the report text gets the padded,
 * dash-joined ID, the blocking panel is hidden, the success panel is shown and this object is
 * turned off. Otherwise the report says the ID is invalid, the scoring system is notified and the
 * blocking panel is turned on.
 */
using System;
using TMPro;
using UnityEngine;

public class SetUniqueID : MonoBehaviour
{
    string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    public ScoringSystem scoringManager;
    public bool uniqueIDSet;
    public GameObject successPanel;
    public TMP_InputField uniqueIDInput1, uniqueIDInput2, uniqueIDInput3;
    public TextMeshProUGUI scoreReportUniqueIDTxt;
    public string uniqueID;
    public string generatedUniqueID;
    public TextMeshProUGUI uIDHintText;
    public GameObject blockingPanel;

    void Awake()
    {
        for (int i = 0; i < 12; i++)
        {
            generatedUniqueID += characters[UnityEngine.Random.Range(0, characters.Length)];
        }
        // For ABCD1234WXYZ, the first Insert gives ABCD-1234WXYZ, and position 9 in that longer
        // string gives ABCD-1234-WXYZ.
        string temp = generatedUniqueID.Insert(4, "-");
        uIDHintText.text = "Your Unique ID: " + temp.Insert(9, "-");
    }

    void Start()
    {

    }

    public void SetID()
    {
        // The comparison is exact and case-sensitive and uses no dashes. SetUpper turns a field's
        // text to capitals, which matches the generator's letters-and-digits set.
        if(generatedUniqueID == uniqueIDInput1.text + uniqueIDInput2.text + uniqueIDInput3.text)
        {
            scoreReportUniqueIDTxt.text = SendUniqueID();
            uniqueID = generatedUniqueID;
            blockingPanel.SetActive(false);
            uniqueIDSet = true;
            successPanel.SetActive(true);
            gameObject.SetActive(false);
        }else
        {
            scoreReportUniqueIDTxt.text = "Invalid Unique ID";
            scoringManager.NotifyInvalidUniqueID();
            blockingPanel.SetActive(true);
            uniqueIDSet = false;
        }
    }

    private string SendUniqueID()
    {
        while (uniqueIDInput1.text.Length < uniqueIDInput1.characterLimit)
        {
            uniqueIDInput1.text += "0";
        }
        while (uniqueIDInput2.text.Length < uniqueIDInput2.characterLimit)
        {
            uniqueIDInput2.text += "0";
        }
        while (uniqueIDInput3.text.Length < uniqueIDInput3.characterLimit)
        {
            uniqueIDInput3.text += "0";
        }
        uniqueID = uniqueIDInput1.text + "-" + uniqueIDInput2.text + "-" + uniqueIDInput3.text;
        return uniqueIDInput1.text + "-" + uniqueIDInput2.text + "-" + uniqueIDInput3.text;
    }

    public void SetUpper(TMP_InputField myInputfield)
    {
        myInputfield.text = myInputfield.text.ToUpper();
    }
}
