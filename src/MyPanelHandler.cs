/*
 * Holds two inspector lists of panels. Its Start and Update are empty, so nothing here reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyPanelHandler : MonoBehaviour
{
    public List<GameObject> panelsToActivate;
    public List<GameObject> panelsToDeactivate;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

}
