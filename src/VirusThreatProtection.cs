/*
 * Simulates a quick virus scan in the UI. QuickScan starts a coroutine that shows a scanning panel
 * with a fill bar and countdown for a random span. When the span ends, it shows either a threats
 * panel listing currentThreatsList or a no-threats panel. RemoveThreats acts on the count that a
 * finished scan records: it clears the list, awards points through GameEvents and activates an
 * entry in the scoring system's fix list. The isScanning flag stops a second scan from starting
 * while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class VirusThreatProtection : MonoBehaviour
{
    /// <summary>
    /// The next scan lists these entries, and RemoveThreats empties the list.
    /// </summary>
    public List<string> currentThreatsList = new List<string>();
    public GameObject noThreatsPanel;

    public ScoringSystem scoringSystem;

    [Header("Scanning")]
    public GameObject scanningPanel;
    public Image countdownImage;
    public TextMeshProUGUI estTimeRemaining;
    public TextMeshProUGUI currentFilesScanned;

    [Header("Threats Detected")]
    public GameObject threatsDetectedPanel;
    public TextMeshProUGUI currentThreatsText;
    public TextMeshProUGUI lastScanText;
    public TextMeshProUGUI numberOfThreatsText;
    /// <summary>
    /// This is set only when a scan finishes, so RemoveThreats awards points only after a scan has
    /// counted threats.
    /// </summary>
    private int numberOfThreats;

    public TextMeshProUGUI scanTimeText;

    public TextMeshProUGUI numberScannedText;
    private int numberScanned;

    bool isScanning = false;

    // Start is called before the first frame update
    void Start()
    {
        // Falls back to a ScoringSystem on the same GameObject when none is assigned.
        if(scoringSystem == null){
            scoringSystem = GetComponent<ScoringSystem>();
        }
    }

    // Update is called once per frame
    void Update()
    {
     }


     public void RemoveThreats(){
        // Zeroing the count inside the guard means repeated clicks award the points only once per
        // scan.
        if(numberOfThreats > 0){
            numberOfThreats = 0;
            GameEvents.current.AddPoints(10);
            currentThreatsList.Clear();
            // Index 10 requires securityFixesList to hold at least eleven entries.
            scoringSystem.securityFixesList[10].gameObject.SetActive(true);
        }

        threatsDetectedPanel.SetActive(false);
        noThreatsPanel.SetActive(true);
     }

     public void QuickScan(){
        if(!isScanning){
            isScanning = true;
            StartCoroutine(QuickScanEnumerator());
        }
        else{
            return;
        }
        

     }

     private IEnumerator QuickScanEnumerator()
         {
             // The integer Random.Range excludes its maximum, so scans last 8 to 14 seconds.
             int scanTime = Random.Range(8, 15);
             float whileScanTime = 0;
             scanningPanel.SetActive(true);
             noThreatsPanel.SetActive(false);
             threatsDetectedPanel.SetActive(false);
        
             numberScanned = Random.Range(2000, 50000);
             while (whileScanTime < scanTime)
             {
                 // The fill rises from 0 toward 1; for example, 3.5 s into a 10 s scan gives 0.35.
                 countdownImage.fillAmount = whileScanTime / scanTime;
                 whileScanTime += Time.deltaTime;
                 // Truncating the elapsed time counts down in whole seconds: at 3.5 s of 10, it
                 // shows 7.
                 int iTime = scanTime - (int)whileScanTime;
                 estTimeRemaining.text = "Estimated Time Remaining: " + iTime;
                 yield return null;
             }

             scanningPanel.SetActive(false);
             numberOfThreats = currentThreatsList.Count;
             isScanning = false;
        
             if(currentThreatsList.Count > 0)
             {
                 threatsDetectedPanel.SetActive(true);
                currentThreatsText.text = "";
                foreach(string s in currentThreatsList){
                    // Strings equal to the last entry get no trailing newline, so the text does
                    // not end on an empty line.
                    if(s != currentThreatsList[numberOfThreats - 1])
                    {
                        currentThreatsText.text = currentThreatsText.text + s + "\n";
                    }
                    else{
                        currentThreatsText.text = currentThreatsText.text + s;
                    }
                }
                // Converts UTC to local time and formats it with a 12-hour clock and AM/PM.
                lastScanText.text = "Last Scan: " + System.DateTime.UtcNow.ToLocalTime().ToString("M/d/yyyy hh:mm tt") + "(quick scan)";
                scanTimeText.text = "Scan lasted " + scanTime + " seconds";
                numberOfThreatsText.text = numberOfThreats + " were detected.";
                numberScannedText.text = numberScanned + " files scanned.";

             }else
             {
                noThreatsPanel.SetActive(true);
                lastScanText.text = "Last Scan: " + System.DateTime.UtcNow.ToLocalTime().ToString("M/d/yyyy hh:mm tt") + "(quick scan)";
                scanTimeText.text = "Scan lasted " + scanTime + " seconds";
                numberOfThreatsText.text = numberOfThreats + " were detected.";
                numberScannedText.text = numberScanned + " files scanned.";
             }
         }

   
}
