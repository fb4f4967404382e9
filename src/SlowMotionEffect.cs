/*
 * Scales chromatic aberration, vignette and lens distortion on the scene's Global Volume by the
 * PostProcessing setting and the current time scale. The values are reapplied whenever GameManager
 * raises SpeedChanging.
 */
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;
using UnityEngine;

public class SlowMotionEffect : MonoBehaviour
{
    VolumeProfile profile;
    ChromaticAberration myChromaticAberration;
    LensDistortion lensDistortion;
    UnityEngine.Rendering.Universal.Vignette vignette;



    void Start()
    {
        GameManager.Instance.SpeedChanging += SpeedChange;
        profile = GameObject.Find("Global Volume").GetComponent<Volume>().profile;
        profile.TryGet(out myChromaticAberration);
        profile.TryGet(out vignette);
        profile.TryGet(out lensDistortion);
        // Applied once at start so the effects match the time scale before any speed change
        // happens.
        SpeedChange();
    }

    void SpeedChange()
    {
        // With PostProcessing at 1 this gives 0.2 at timeScale 1 and 0.7 at timeScale 0.5.
        myChromaticAberration.intensity.Override(1.2f * PlayerPrefs.GetFloat("PostProcessing", 1f) - Time.timeScale);
        vignette.intensity.Override(0.75f * PlayerPrefs.GetFloat("PostProcessing", 1f) - Time.timeScale);
        lensDistortion.intensity.Override(-1f * PlayerPrefs.GetFloat("PostProcessing", 1f) + Time.timeScale);
        // Lens distortion is kept at or below zero; with PostProcessing at 1 and timeScale at 1 it
        // works out to exactly 0.
        if(lensDistortion.intensity >= 0)
        {
            lensDistortion.intensity.Override(0);
        }
        
    }

}
