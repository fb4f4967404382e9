/*
 * Each time the object is enabled, restores six settings sliders from PlayerPrefs, using a per-key
 * default when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderRememberer : MonoBehaviour
{
    [SerializeField]
    private Slider graphics;
    [SerializeField]
    private Slider sfx;
    [SerializeField]
    private Slider music;
    [SerializeField]
    private Slider renderScale;
    [SerializeField]
    private Slider size;
    [SerializeField]
    private Slider opacity;


    private void OnEnable()
    {
        graphics.value = PlayerPrefs.GetFloat("PostProcessing", 1.0f);
        // Music volume defaults to -15, a mixer level rather than a 0 to 1 fraction; StartCounter
        // stores the same value on first launch.
        music.value = PlayerPrefs.GetFloat("MusicVolume", -15.0f);
        sfx.value = PlayerPrefs.GetFloat("SFXVolume", 1.0f);
        renderScale.value = PlayerPrefs.GetFloat("RenderScale", 0.5f);
        size.value = PlayerPrefs.GetFloat("UISize", 1.0f);
        opacity.value = PlayerPrefs.GetFloat("UIOpacity", 0.5f);
    }

   


}
