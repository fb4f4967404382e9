/*
 * A falling battery that calls GameManager.HitSlowMO. Catching or wiping it spawns the consume
 * effect and makes that call, and reaching the floor explodes and destroys it.
 */
using UnityEngine;

namespace Scripts.FallingObjects
{
    public class SlowMoBattery : CandyBehaviour
    {
        [SerializeField]
        private GameObject consume;
        [SerializeField]
        private GameObject explode;

        protected override void Wiped()
        {
            HitPlayer();
        }

        protected override void Floor()
        {
            Instantiate(explode, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        protected override void HitPlayer()
        {
            Instantiate(consume, transform.position, Quaternion.identity);
            GameManager.Instance.HitSlowMO();
        }
    }
}
