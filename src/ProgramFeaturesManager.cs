using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles the uninstall confirmation for the listed programs and scores the result.
/// </summary>
public class ProgramFeaturesManager : MonoBehaviour
{
    ///The scoring system
    public ScoringSystem scoringSystem;


    ///The programs to be uninstalled
    public List<GameObject> programs = new List<GameObject>();
    public Button yesUninstallButton;
    public Button uninstallButton;
    public GameObject uninstallPanel;
    public int currentUninstallPosition;

    public TextMeshProUGUI uninstallPanelText;

    private Button currentButton;

    
    
    
    // Start is called before the first frame update
    void Start()
    {
        if(scoringSystem == null)
        {
            scoringSystem = FindObjectOfType<ScoringSystem>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadOptionsOnClick(GameObject obj)
    {
        // Clears the shared confirm button first. Without this, one Yes click would also uninstall
        // every program chosen earlier.
        yesUninstallButton.onClick.RemoveAllListeners();
        uninstallPanelText.text = "Are you sure you want to uninstall " + obj.name + "?";
        yesUninstallButton.onClick.AddListener(delegate {obj.SetActive(false); });
        yesUninstallButton.onClick.AddListener(delegate { Uninstall(obj); });
        uninstallButton.gameObject.SetActive(true);
        uninstallButton.gameObject.transform.SetAsLastSibling();
        // Records the panel's draw order before moving it to the front, so Uninstall can put it
        // back.
        currentUninstallPosition = uninstallPanel.transform.GetSiblingIndex();
        uninstallPanel.transform.SetAsLastSibling();
    }

    //Notes:
    //The objects for the list have to be added manually
    
    
    public void Uninstall(GameObject obj)
    {
        // The program comparisons below need at least three entries in programs, in a fixed order.
        // Uninstalling programs[1] costs 10 points and programs[2] gains 10, while any other
        // program does not score.
        uninstallPanel.transform.SetSiblingIndex(currentUninstallPosition);
        
        //Adding and subtracting points if the program the player did this to is the wrong one, or if the program is the malware
        if(obj == programs[1])
        
        {   
            GameEvents.current.SubtractPoints(10);
            scoringSystem.penaltiesList[2].gameObject.SetActive(true);
        }

        if (obj == programs[2] )
        {
            GameEvents.current.AddPoints(10);
            scoringSystem.securityFixesList[12].gameObject.SetActive(true);
        }

    }


    public IEnumerator UninstallEnum()
    {
        yield break;
    }

}
