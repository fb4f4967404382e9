/*
 * Counts down five seconds on unscaled time, then saves the device's current x tilt as the
 * calibration offset. It hides itself once the timer drops below -1, about two seconds after
 * saving.
 */
using TMPro;
using UnityEngine;

public class TiltCalibration : MonoBehaviour
{
    float timer;
    bool firstTime;

    public TextMeshProUGUI timerText;
    void OnEnable()
    {
        // Starting at 6 makes the integer display show 5 for the first full second.
        timer = 6;
        timerText.text = "5";
        firstTime = true;
    }

    void Update()
    {
        timer -= Time.unscaledDeltaTime;
        // The flag makes the offset save only once, on the first frame the count reaches 0.
        if ((int)timer > 0)
        {
            timerText.text = ((int)timer).ToString();
        }
        else if(firstTime)
        {
            PlayerPrefs.SetFloat("CalibratedTilt", Input.acceleration.x);
            timerText.text = "Done! (offset: " + Input.acceleration.x + ")";
            firstTime = false;
        }
        else if (timer < -1)
        {
            gameObject.SetActive(false);
        }
        
    }
}
