using System.Collections.Generic;
using UnityEngine;

public class WindowsSettingsManager : MonoBehaviour
{
    /// <summary>
    /// Public list, so it is serialized and filled in the Inspector.
    /// </summary>
    public List<GameObject> settingsPanels = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
