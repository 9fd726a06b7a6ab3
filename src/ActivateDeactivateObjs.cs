/*
 * Switches scene objects on and off from three lists filled in the inspector, and each public
 * method touches only its own list: one flips every object's state, one only turns objects on, one
 * only turns objects off. The methods share no state, so they can be called in any order, for
 * example from UI events.
 */
using System.Collections.Generic;
using UnityEngine;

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
        foreach (GameObject obj in actAndDeactObjs)
        {
            // activeSelf is the object's own flag, so a child under an inactive parent still flips
            // even though it stays hidden.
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
                // An object already active is skipped; later objects are still activated.
                continue;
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
                // An object already inactive is skipped; later objects are still deactivated.
                continue;
            }
        }
    }


}
