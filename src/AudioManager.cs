using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game's audio volume from the slider and shows the level as speaker-bar icons in two
/// places, the taskbar icon and the slider icon.
/// </summary>
public class AudioManager : MonoBehaviour
{
    //Set their statuses and the Values that should be affected
    public AudioSource mainAudioSource;
    public Slider volumeSlider;
    public GameObject volumePanel;
    /// <summary>
    /// SetVolume reads indexes 0 to 2 of both bar lists, so each list needs at least three entries,
    /// ordered from the lowest bar to the highest.
    /// </summary>
    public List<GameObject> volumeSpeakerBars;
    public List<GameObject> sliderVolSpeakerBars;

    // Start is called before the first frame update
    void Start()
    {
        // Runs once at start so the audio source and both icons match the slider's starting value
        // before the player touches it.
        SetVolume();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Toggles the volume panel: a click on an open panel closes it, and a click on a closed panel
    /// opens it.
    /// </summary>
    public void VolumePanel()
    {
        
        if (volumePanel.activeSelf)
        {
            volumePanel.SetActive(false);
            
            return;
        }

        volumePanel.SetActive(true);

        
    }

    //The method allowing for the volume of the actual game to change according to the slider value.
    //Similarly, it also determines what volume bars are to be activated, depending on the slider value.
    public void SetVolume()
    {
        //Setting the volume of the audio source to the slider value
        mainAudioSource.volume = volumeSlider.value;
        // Every branch sets each bar on or off explicitly, so bars hidden at low volume come back
        // when the volume is raised. For example, 0.5 shows bars 0 and 1, 0.7 shows all three, and
        // exactly 0 hides all three.
        float value = volumeSlider.value;
        
        
        
        //Checks to see if the value is less than two thirds in order to remove the last speaker bar.
        if (value < 0.66)
        {
            //Deactivates the third speaker bar for both the main and slider speaker bars icon.
            volumeSpeakerBars[2].SetActive(false);
            sliderVolSpeakerBars[2].SetActive(false);

            //Checks to see if the value is less than one third in order to remove the second speaker bar.
            if (value < 0.33)
            {
                //Deactivates the second speaker bar for both the main and slider speaker bars icon.
                volumeSpeakerBars[1].SetActive(false);
                sliderVolSpeakerBars[1].SetActive(false);
                
                //Checks to see if the value is 0 in order to remove the first speaker bar.
                if (value <= 0)
                {
                    //Deactivates the first speaker bar for both the main and slider speaker bars icon.
                    volumeSpeakerBars[0].SetActive(false);
                    sliderVolSpeakerBars[0].SetActive(false);
                }

                //Else (if the value is not 0), the first speaker bars should still be activated.
                else
                {
                    //Activates the first speaker bar for both the main and slider speaker bars icon.
                    volumeSpeakerBars[0].SetActive(true);
                    sliderVolSpeakerBars[0].SetActive(true);
                }
                               
            }            

            //Else (if the value is at least one third), the first and second speaker bars should still be activated.
            else
            {
                //Activates the first and second speaker bar for both the main and slider speaker bars icon.
                volumeSpeakerBars[1].SetActive(true);
                sliderVolSpeakerBars[1].SetActive(true);
                volumeSpeakerBars[0].SetActive(true);
                sliderVolSpeakerBars[0].SetActive(true);
            }
        }

        //Else (if the value is at least two thirds), the first, second and third speaker bars should still be activated.
        else
        {
            //Activates the first, second and third speaker bar for both the main and slider speaker bars icon.
            volumeSpeakerBars[2].SetActive(true);
            sliderVolSpeakerBars[2].SetActive(true);
            volumeSpeakerBars[1].SetActive(true);
            sliderVolSpeakerBars[1].SetActive(true);
            volumeSpeakerBars[0].SetActive(true);
            sliderVolSpeakerBars[0].SetActive(true);
        }
        
    }
}
