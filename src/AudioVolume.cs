/*
 * Syncs the global listener volume and a slider with a stored float, seeding 1 on first run and
 * re-applying it after each slider change.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioVolume : MonoBehaviour
{

public Slider AudioSlider;

    void Start()
    {
        if (PlayerPrefs.GetString("VL") != "NotSet")
        {
            PlayerPrefs.SetFloat("AudioVolume", 1);
            PlayerPrefs.SetString("VL", "NotSet");
        }
        AudioListener.volume = PlayerPrefs.GetFloat("AudioVolume");
        AudioSlider.value= PlayerPrefs.GetFloat("AudioVolume");
    }

    public void ChangedAudio()
    {
        PlayerPrefs.SetFloat("AudioVolume", AudioSlider.value);
        // Start reapplies the saved value.
        Start();
    }

}
