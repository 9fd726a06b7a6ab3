using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Holds the text objects for the five levels of a folder path. This class has no logic of its own.
/// </summary>
public class NavigationBars : MonoBehaviour
{
    //Adds the texts for the path separated by a / symbol (think of a path in the command line)
    public List<TextMeshProUGUI> currentNavigationPathTexts = new List<TextMeshProUGUI>();
    public TextMeshProUGUI primaryPath;

    public TextMeshProUGUI secondaryPath;

    public TextMeshProUGUI tertiaryPath;

    public TextMeshProUGUI quaternaryPath;

    public TextMeshProUGUI quinaryPath;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
