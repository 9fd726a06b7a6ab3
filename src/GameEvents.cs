/*
 * Acts as a scene-wide event hub: Awake stores the instance in the static current field, and each
 * public method raises the matching event with the value it was given. Gameplay scripts call these
 * methods through GameEvents.current, and listeners such as ScoringSystem subscribe in Start,
 * which runs after every Awake at scene load, so current is already set by then.
 */
using UnityEngine;

public class GameEvents : MonoBehaviour
{

    /// <summary>
    /// Holds the instance whose Awake ran most recently; a second GameEvents in the scene would
    /// replace the first.
    /// </summary>
    public static GameEvents current;

    private void Awake()
    {
        current = this;
    }

    public event System.Action<int> clickApp;
    public void OpenApplication(int appInt)
    {
        // The null-conditional call makes raising an event with no subscribers a no-op, so the
        // value is simply dropped.
        clickApp?.Invoke(appInt);
    }


    public event System.Action<int> closeApp;
    public void CloseApplication(int appInt)
    {
        closeApp?.Invoke(appInt);
    }


    public event System.Action<int> minimizeApp;
    public void MinimizeApplication(int appInt)
    {
        minimizeApp?.Invoke(appInt);
    }


    public event System.Action<int> openPanel;
    public void OpenPanel(int appInt)
    {
        openPanel?.Invoke(appInt);
    }

    public event System.Action<int> closePanel;
    public event System.Action<int> updateUserAccount;
    public void UpdateUserAccount(int account)
    {
    }


    public event System.Action<int> addPoints;
    public void AddPoints(int points)
    {
        addPoints?.Invoke(points);
    }

    public event System.Action<int> subtractPoints;
    public void SubtractPoints(int points)
    {
        subtractPoints?.Invoke(points);
    }


    public event System.Action<int> updateMinPassLength;
    public void UpdateMinPasswordLength(int number)
    {
        updateMinPassLength?.Invoke(number);
    }

    public event System.Action<int> updateEnforcePassHistory;
    public event System.Action<int> updateMaxPassAge;
    public void UpdateMaxPasswordAge(int number)
    {
        updateMaxPassAge?.Invoke(number);
    }

    public event System.Action<int> updateMinPassAge;
    public void UpdateMinPasswordAge(int number)
    {
        updateMinPassAge?.Invoke(number);
    }

    public void UpdateEnforcePasswordHistory(int number)
    {
        updateEnforcePassHistory?.Invoke(number);
    }


    public event System.Action<bool> updateComplexityReqs;
    public void UpdateComplexityReqs(bool enabled)
    {
        updateComplexityReqs?.Invoke(enabled);
    }

}
