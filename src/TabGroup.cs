/*
 * Colors a group of tabs and swaps the page each one shows. Hovering over or leaving a tab resets
 * every unselected tab to idle and tints the hovered one. Selecting a tab deselects the previous
 * one, marks the new one active and shows only the objToSwap entry whose index equals the tab's
 * position among its siblings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabGroup : MonoBehaviour
{
    public Color tabIdle, tabHover, tabActive;
    public List<TabButton> tabButtons = new List<TabButton>();
    public List<GameObject> objToSwap = new List<GameObject>();
    public TabButton selectedTab;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Subscribe(TabButton button)
    {
        tabButtons.Add(button);
    }

    public void OnTabEnter(TabButton button)
    {
        ResetTabs();

        if(selectedTab == null || button != selectedTab)
        {
           button.tabBackground.color = tabHover; 
        }
    }

    public void OnTabExit(TabButton button)
    {
        ResetTabs();
    }

    public void OnTabSelected(TabButton button)
    {
        //this function adds the behaviour of the sibling ordering
        //upon clicking a tab button!
        if(selectedTab != null)
        {
            selectedTab.Deselect(); //'unglows' a selected tab
        }
        selectedTab = button;

        selectedTab.Select(); //'glow' a clicked unselected tab
        
        ResetTabs();


        //glow effect
        button.tabBackground.color = tabActive;
        // Tab order in the hierarchy must match objToSwap: a tab that is the third child shows
        // objToSwap[2]. If the index is past the end of the list, every page is hidden.
        int _Index = button.transform.GetSiblingIndex();

        for(int i = 0; i < objToSwap.Count; i++)
        {
            if(i == _Index)
            {
                objToSwap[i].SetActive(true);
            }else
            {
                objToSwap[i].SetActive(false);
            }
        }
    }

    public void ResetTabs()
    {
        //fade effect ng icons
        foreach (TabButton button in tabButtons)
        {
            // The selected tab keeps its active color through resets.
            if(selectedTab != null && button == selectedTab)
            {
                continue;
            }

            button.tabBackground.color = tabIdle;
        }
        
    }
}
