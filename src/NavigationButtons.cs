/*
 * Holds a UnityEvent and a button reference. Its Start, Update, AddMyPanel and RemoveMyPanel
 * bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavigationButtons : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent myUnityEvent = new UnityEngine.Events.UnityEvent();
    public Button myNaviButton;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void AddMyPanel()
    {
    }

    public void RemoveMyPanel()
    {
    }
}
