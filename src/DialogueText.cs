using UnityEngine;
using TMPro;

/// <summary>
/// Marker used by DialogueManager to find the dialogue Text when none is set.
/// </summary>
public class DialogueText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
