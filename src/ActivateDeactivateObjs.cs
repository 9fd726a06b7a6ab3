using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows, hides or toggles Inspector-assigned object lists from UI events.
/// </summary>
public class ActivateDeactivateObjs : MonoBehaviour
{
    [Header("Activation Objects")]
    public List<GameObject> activateObjs = new List<GameObject>();
    [Header("Deactivation Objects")]
    public List<GameObject> deactivateObjs = new List<GameObject>();
    [Header("ActandDeact Objects")]
    public List<GameObject> actAndDeactObjs = new List<GameObject>();

    public void ActOrDeact()
    {
        // Flips each object independently, so mixed states stay mixed.
        foreach (GameObject obj in actAndDeactObjs)
        {
            if (obj.activeSelf)
            {
                obj.SetActive(false);
            }
            else
            {
                obj.SetActive(true);
            }
        }
    }

    public void ActivateOnly()
    {
        foreach (GameObject obj in activateObjs)
        {
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
            else
            {
                // Stops at the first object already active, so later objects in the list are left
                // unchanged.
                return;
            }
        }
    }

    public void DeactivateOnly()
    {
        foreach (GameObject obj in deactivateObjs)
        {
            if (obj.activeSelf)
            {
                obj.SetActive(false);
            }
            else
            {
                // Stops at the first object already inactive, leaving later objects untouched.
                return;
            }
        }
    }


}
