using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the startup loading bar, then moves on to the next scene.
/// </summary>
public class StartUpLoad : MonoBehaviour
{
    public Image loadingImage;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartUpEnumerator());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fills loadingImage over 5 seconds of frame time, then loads build index 1. At 2.5 s the fill
    /// is 0.5.
    /// </summary>
    IEnumerator StartUpEnumerator()
    {
        int loadTime = 5;
        float whileLoadTime = 0.0f;
        while (whileLoadTime < loadTime)
        {
            loadingImage.fillAmount = (whileLoadTime / loadTime);
            whileLoadTime += Time.deltaTime;

            yield return null;
        }

        SceneManager.LoadScene(1);
    }
}
