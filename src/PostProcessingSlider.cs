/*
 * Loads the saved post-processing value into the slider each time it is enabled, defaulting to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PostProcessingSlider : MonoBehaviour
{
    [SerializeField] private Slider slider;

    private void OnEnable()
    {
        slider.value = PlayerPrefs.GetFloat("PostProcessing", 1.0f);
    }
}
