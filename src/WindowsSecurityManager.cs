using System.Collections.Generic;
using UnityEngine;

public class WindowsSecurityManager : MonoBehaviour
{
    public List<GameObject> securityPanels = new List<GameObject>();

    public GameObject activePanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void DeactivatePanels(){
        
        // Hides every listed panel except activePanel; a null activePanel hides them all, and
        // panels not in the list are left alone.
        foreach(GameObject o in securityPanels)
        {
            if(o != activePanel && o.activeSelf == true)
            {
                o.SetActive(false);
            }
        }
        
        
    }
}
