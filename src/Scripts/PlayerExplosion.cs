/*
 * When GameManager raises GameEnded, spawns an explosion at this object's position and destroys
 * this object.
 */
using UnityEngine;

namespace Scripts
{
    public class PlayerExplosion : MonoBehaviour
    {
        [SerializeField]
        private GameObject explosion;
        private void Awake()
        {
            GameManager.Instance.GameEnded += GameOver;
        }

        private void GameOver()
        {
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

}
