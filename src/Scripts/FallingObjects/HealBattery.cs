/*
 * Heal pickup: touching the player or being wiped restores 1 HP through the shared HealthSystem
 * and spawns a consume effect, while hitting the floor spawns an explosion instead.
 */
using Unity.Mathematics;
using UnityEngine;

namespace Scripts.FallingObjects
{
    public class HealBattery : CandyBehaviour
    {

        [SerializeField]
        private GameObject consume;
        [SerializeField]
        private GameObject explode;
        protected override void Wiped()
        {
            Consumed();

            Destroy(gameObject);
        }

        protected override void Floor()
        {
            Instantiate(explode, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        protected override void HitPlayer()
        {
            // There is no Destroy here because the base trigger handler destroys the object right
            // after calling HitPlayer.
            Consumed();
        }

        private void Consumed()
        {
            // This quaternion is the Unity.Mathematics type, converted to Quaternion for
            // Instantiate.
            Instantiate(consume, gameObject.transform.position, quaternion.identity);

            GameManager.Instance.HealthSystem.AddHP(1);
        }
    }
}
