using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Escape toggles the first object in hotKeyObjs; the list must not be empty.
/// </summary>
public class Hotkeys : MonoBehaviour
{
    public List<GameObject> hotKeyObjs = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (hotKeyObjs[0].activeSelf == false)
            {
                hotKeyObjs[0].SetActive(true);
                // Moved to the last sibling when shown, so it is drawn above other UI.
                hotKeyObjs[0].transform.SetAsLastSibling();
            }
            else
            {
                hotKeyObjs[0].SetActive(false);
            }

        }
    }
}
