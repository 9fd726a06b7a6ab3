using UnityEngine;
using UnityEngine.SceneManagement;

public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    public void RestartApplication()
    {
        // Restarts by loading build index 1 rather than the current scene, so the order in Build
        // Settings matters.
        SceneManager.LoadScene(1);
    }
}
