/*
 * Coin pickup: touching the player or being wiped adds one to the stored money and spawns pickup
 * effects, while hitting the floor spawns an explosion.
 */
using UnityEngine;

namespace Scripts.FallingObjects
{
    public class Coin : CandyBehaviour
    {

        [SerializeField]
        private GameObject explosion;
        [SerializeField]
        private GameObject consumption;
        [SerializeField]
        private GameObject scoreAddText;

        protected override void Floor()
        {
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        protected override void HitPlayer()
        {
            // GetInt without a default returns 0 when no money has been saved yet.
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1);
            Instantiate(consumption, transform.position, Quaternion.identity);
            Instantiate(scoreAddText, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        protected override void Wiped()
        {
            // A wipe counts as collecting the coin, so wiping also pays out.
            HitPlayer();
        }
    }
}
