/*
 * Loads the saved music volume into the slider each time it is enabled, defaulting to 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSlider : MonoBehaviour
{
    [SerializeField] private Slider slider;

    private void OnEnable()
    {
        slider.value = PlayerPrefs.GetFloat("MusicVolume", 0.6f);
    }
}
