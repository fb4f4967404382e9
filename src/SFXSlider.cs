/*
 * Loads the saved effects volume into the slider each time it is enabled, defaulting to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SFXSlider : MonoBehaviour
{
    [SerializeField] private Slider slider;

    private void OnEnable()
    {
        slider.value = PlayerPrefs.GetFloat("SFXVolume", 1.0f);
    }
}
