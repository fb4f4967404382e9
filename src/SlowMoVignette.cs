/*
 * Each frame sets the Image to black with alpha equal to 1 minus timeScale, for example 0.75 at
 * scale 0.25.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlowMoVignette : MonoBehaviour
{
    void Update()
    {
        GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f - Time.timeScale);
    }
}
