/*
 * Tilt settings panel: loads the deadzone and sensitivity sliders from PlayerPrefs when enabled,
 * saves them on request, and can delete the calibration offset that TiltInput reads.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class TiltConfiguration : MonoBehaviour
{
    public Slider sensitivity;
    public Slider deadzone;
    public Button resetCalibration;
    void OnEnable()
    {
        deadzone.value = PlayerPrefs.GetFloat("tiltDeadzone", 0);
        sensitivity.value = PlayerPrefs.GetFloat("tiltSensitivity", 3);
        // The reset button is shown only when a calibration exists; nothing here hides it again.
        if (PlayerPrefs.HasKey("CalibratedTilt"))
        {
            resetCalibration.gameObject.SetActive(true);
        }
    }

    public void SaveSliders()
    {
        PlayerPrefs.SetFloat("tiltDeadzone", deadzone.value);
        PlayerPrefs.SetFloat("tiltSensitivity", sensitivity.value);
    }

    public void ResetCalibration()
    {
        PlayerPrefs.DeleteKey("CalibratedTilt");
    }

    
    



}
