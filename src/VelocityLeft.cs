/*
 * Moves the object left at 3 units per second every physics step and destroys it after 20 seconds.
 */
using UnityEngine;

public class VelocityLeft : MonoBehaviour
{
    Rigidbody2D rb;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
       
        Destroy(gameObject, 20f);
    }
    void FixedUpdate()
    {
        rb.velocity = new Vector2(-3, 0);
        
    }
}
