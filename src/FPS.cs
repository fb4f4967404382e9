/*
 * Shows the frame rate averaged over the last 50 unscaled frame times, which are kept in a ring
 * buffer.
 */
using UnityEngine;
using TMPro;

public class FPS : MonoBehaviour
{
    private TextMeshProUGUI uiText;
    private int lastFrameIndex;
    private float[] frameDeltaTimeArray;
    private void Awake()
    {
        uiText = GetComponent<TextMeshProUGUI>();
        frameDeltaTimeArray = new float[50];
    }
    private void Update()
    {
        frameDeltaTimeArray[lastFrameIndex] = Time.unscaledDeltaTime;
        lastFrameIndex = (lastFrameIndex + 1) % frameDeltaTimeArray.Length;
        uiText.text = Mathf.RoundToInt(CalculateFPS()).ToString();

    }
    private float CalculateFPS()
    {
        float total = 0f;
        foreach(float deltaTime in frameDeltaTimeArray)
        {
            total += deltaTime;
        }
        // Slots not yet written stay 0, so early readings run high: after 10 frames of 0.02
        // seconds, 50/0.2 gives 250 instead of 50.
        return frameDeltaTimeArray.Length / total;
    }
}
