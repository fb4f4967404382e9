/*
 * Turns the device's x tilt into movement input each frame, using the saved calibration offset,
 * sensitivity and deadzone.
 */
using UnityEngine;

public class TiltInput : MonoBehaviour
{
    public float deadzone;
    public float sensitivity;

    private float calibratedTilt;
    private MovementScript movement;

    void OnEnable()
    {
        movement = GameObject.FindGameObjectWithTag("Player").GetComponent<MovementScript>();
        ReadTiltSettings();
    }

    /// <summary>
    /// OnEnable calls this, and it can be called again to pick up changed settings.
    /// </summary>
    public void ReadTiltSettings()
    {
        calibratedTilt = PlayerPrefs.GetFloat("CalibratedTilt", 0);

        deadzone = PlayerPrefs.GetFloat("tiltDeadzone", 0);

        sensitivity = PlayerPrefs.GetFloat("tiltSensitivity", 3);
    }

    void Update()
    {
        // Example: tilt 0.3 with offset 0.1 and sensitivity 3 gives 0.6; any difference of 1/3 or
        // more clamps to 1 or -1.
        float value = Mathf.Clamp((Input.acceleration.x - calibratedTilt) * sensitivity, -1, 1);
        // The deadzone is checked against the raw difference, before sensitivity is applied.
        if (Mathf.Abs(Input.acceleration.x - calibratedTilt) < deadzone) value = 0;
        movement.MovementFunction(value);
    }
}
