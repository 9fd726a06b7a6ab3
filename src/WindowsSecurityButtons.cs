using UnityEngine;


public class WindowsSecurityButtons : MonoBehaviour
{
    public WindowsSecurityManager windowsSecurityManager;

    public int securityPanelID;
    public string securityPanelName;
    public GameObject myPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActivatePanel(){
        // Must be set before DeactivatePanels so the loop skips this panel instead of hiding it.
        windowsSecurityManager.activePanel = myPanel;
        myPanel.SetActive(true);
        windowsSecurityManager.DeactivatePanels();
    }


}
