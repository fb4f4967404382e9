/*
 * Sets the main orthographic camera's size at start so the whole arena sprite fits on screen.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField] private SpriteRenderer arena;

    void Start()
    {
        FixAspectRatio();
    }

    void FixAspectRatio()
    {
        float targetAspect = (float)Screen.width / Screen.height;            
        float initialAspect = arena.bounds.size.x / arena.bounds.size.y;            

        // If the screen is at least as wide as the arena, fitting the height is enough; otherwise,
        // for example, an arena aspect of 2 on a 1.5 screen scales half-height by about 1.33.
        if (targetAspect >= initialAspect)
        {
            Camera.main.orthographicSize = arena.bounds.size.y / 2;
        }
        else
        {
            float difference = initialAspect / targetAspect;
            Camera.main.orthographicSize = arena.bounds.size.y / 2 * difference;
        }
    }
}
