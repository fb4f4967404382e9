/*
 * Watches Screen.safeArea and raises OnSafeAreaChanged when it changes, so SafeAreaPanel can refit
 * the canvas.
 */
using UnityEngine;

public class SafeAreaDetection : MonoBehaviour
{
    public delegate void SafeAreaChanged(Rect safeArea);
    public static event SafeAreaChanged OnSafeAreaChanged;
    private Rect safeArea;

    private void Awake()
    {
        safeArea = Screen.safeArea;
    }

    private void Update()
    {
        if (safeArea != Screen.safeArea)
        {
            safeArea = Screen.safeArea;
            OnSafeAreaChanged?.Invoke(safeArea);
        }
    }
}
