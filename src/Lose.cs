/*
 * Logs a message when a collider tagged barrier enters this trigger.
 */
using UnityEngine;

public class Lose : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("barrier"))
        {
            Debug.Log("You lost!");
        }
    }
}
