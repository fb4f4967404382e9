/*
 * Fits a UI RectTransform's anchors to the screen's safe area, once in Awake and again whenever
 * SafeAreaDetection raises OnSafeAreaChanged while the panel is enabled.
 */
using UnityEngine;

public class SafeAreaPanel : MonoBehaviour
{
    RectTransform _rectTransform;

    void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
        RefreshPanel(Screen.safeArea);
    }

    void OnEnable()
    {
        SafeAreaDetection.OnSafeAreaChanged += RefreshPanel;
    }

    void OnDisable()
    {
        SafeAreaDetection.OnSafeAreaChanged -= RefreshPanel;
    }

    void RefreshPanel(Rect safeArea)
    {
        Vector2 anchorMin = safeArea.position;
        Vector2 anchorMax = safeArea.position + safeArea.size;

        // Pixel corners become 0–1 anchor fractions; for example, a safe area spanning x 100 to
        // 2340 on a 2400-wide screen gives anchors 0.0417 to 0.975.
        anchorMin.x = anchorMin.x / Screen.width;
        anchorMin.y = anchorMin.y / Screen.height;
        anchorMax.x = anchorMax.x / Screen.width;
        anchorMax.y = anchorMax.y / Screen.height;

        _rectTransform.anchorMin = anchorMin;
        _rectTransform.anchorMax = anchorMax;
    }
}
