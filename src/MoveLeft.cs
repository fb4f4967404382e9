/*
 * Slides the attached Rigidbody2D left at 3 units per second, for example 0.05 units per frame at
 * 60 frames per second.
 */
using UnityEngine;

public class MoveLeft : MonoBehaviour
{
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        rb.MovePosition(rb.position - new Vector2(3 * Time.deltaTime, 0));
    }
}
