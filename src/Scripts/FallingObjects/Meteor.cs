/*
 * A falling meteor. Catching it costs one health point and shakes the camera hard. Reaching the
 * floor explodes it, shakes the camera lightly and destroys it, and Wiped itself just spawns the
 * explosion effect.
 */
using UnityEngine;

namespace Scripts.FallingObjects
{
    public class Meteor : CandyBehaviour
    {
        [SerializeField]
        private GameObject explode;

        protected override void Wiped()
        {
            Instantiate(explode, transform.position, Quaternion.identity);
        }

        protected override void Floor()
        {
            Instantiate(explode, transform.position, Quaternion.identity);
            FindObjectOfType<shake>().LessCamShake();
            Destroy(gameObject);
        }

        protected override void HitPlayer()
        {
            GameManager.Instance.HealthSystem.TakeDamage(1);
            FindObjectOfType<shake>().CamShake();
        }
    }
}
