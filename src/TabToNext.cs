/*
 * Moves focus through input fields, one field per Tab press, wrapping to the first; SetT picks the
 * next field.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TabToNext : MonoBehaviour
{
    public List<TMP_InputField> inputFields;
    public int t = 0;

    void Start()
    {
        
    }

    void Update()
    {
        TabToField();
    }

    public void TabToField()
    {
        if(Input.GetKeyDown(KeyCode.Tab))
        {
            // With three fields and t = 2, Tab selects field 2 and sets t to 3. The next Tab
            // resets t to 0, selects field 0 and leaves t at 1. The list must not be empty.
            if(t >= inputFields.Count)
            {
                t = 0;
                inputFields[t].Select();
            }
            else
            {
                inputFields[t].Select();
            }
            t += 1;
        }
    }

    public void SetT(int x)
    {
        t = x;
    }
}
