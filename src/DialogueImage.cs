/*
 * Has no fields and an empty Start and Update, so it does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueImage : MonoBehaviour
{
    void Start()
    {      
    }

    void Update()
    {
    }

}
