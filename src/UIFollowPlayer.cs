/*
 * Keeps a UI element at the player's screen position plus a pixel offset, converting the pivot's
 * world position through the main camera each frame.
 */
using UnityEngine;

public class UIFollowPlayer : MonoBehaviour
{
    [SerializeField]
    private Vector2 offset = new Vector2(0, 0);

    [SerializeField]
    private Transform playerPivot;

    Camera camera;
    private RectTransform rectTransform;
    void Start()
    {
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        // Once the pivot is destroyed, Unity's null check stops the updates and the element stays
        // where it was.
        if (!playerPivot)
        {
            return;
        }

        rectTransform.position = RectTransformUtility.WorldToScreenPoint(camera, playerPivot.position) + offset;
    }
}
