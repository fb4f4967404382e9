/*
 * Base for falling objects: each gets a downward velocity on Awake and hands floor contact, player
 * contact and screen wipes to subclass hooks.
 */
using UnityEngine;

namespace Scripts.FallingObjects
{
    [RequireComponent(typeof(Rigidbody2D))]
    [RequireComponent(typeof(Collider2D))]
    public abstract class CandyBehaviour : MonoBehaviour
    {
        [SerializeField]
        protected float _fallSpeed;
        

        protected abstract void HitPlayer();
        

        protected abstract void Wiped();

        protected abstract void Floor();


        private void Awake()
        {
            // The speed is fixed at spawn from the current game speed, so later speed changes do
            // not affect objects already falling.
            GetComponent<Rigidbody2D>().velocity = Vector2.down * _fallSpeed * GameManager.Instance.gameSpeed;
        }

        protected virtual void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.CompareTag("Floor"))
            {
                Floor();
            }
            // Floor contact is still handled after game over, but player hits are ignored then.
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            if (collision.CompareTag("Player"))
            {
                HitPlayer();
                Destroy(gameObject);
            }
        }

        private void Update()
        {
            // Any object tagged wipe in the scene counts as a wipe, so every falling object is
            // wiped in the frame one appears.
            if (GameObject.FindGameObjectWithTag("wipe"))
            {
                Wiped();
                Destroy(gameObject);
            }
        }
    }
}
