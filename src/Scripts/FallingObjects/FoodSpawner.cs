/*
 * Spawns falling objects at height 5 on deadlines read from GameManager.Timer: a frequent
 * Dodskalle, a Lakrits offset from the last spawn and, at higher game speeds, slow-motion and heal
 * pickups, plus one chance at an rgb object 60 seconds after Start. Each randomly placed spawn
 * stores its x in xPosOfLastBattery, and the next spawn is positioned relative to it. The Lakrits,
 * slow-motion and heal spawns are skipped while a Wipe exists, and nothing spawns after game over.
 */
using UnityEngine;


namespace Scripts.FallingObjects
{
    public class FoodSpawner : MonoBehaviour
    {
        [SerializeField]
        private GameObject Dodskalle;
        [SerializeField]
        private GameObject Lakrits;
        [SerializeField]
        private GameObject slowmo;
        [SerializeField]
        private GameObject heal;
        [SerializeField]
        private GameObject rgb;
        
        /// <summary>
        /// Intervals are in timer seconds at game speed 1; Update divides the Dodskalle and Lakrits
        /// ones by gameSpeed.
        /// </summary>
        [SerializeField]
        private float _timeBetweenSpawnsDodskalle = 3f;
        [SerializeField]
        private float _timeBetweenSpawnsLakrits = 5f;
        /// <summary>
        /// Used as the next timer deadline rather than as an interval: the first slow-motion spawn
        /// comes once Timer passes 25, and each later one comes 10 to 14 seconds after the last.
        /// </summary>
        [SerializeField]
        private float _timeBetweenSpawnsSlowMo = 25f;
        /// <summary>
        /// Also used as a deadline: the first heal comes after Timer 30, and later ones come 25 to
        /// 34 seconds apart.
        /// </summary>
        [SerializeField]
        private float _timeBetweenSpawnsHeal = 30f;

        private Vector3 vector3;
        /// <summary>
        /// Starts at 0, so the first Dodskalle spawns as soon as Update gets past the start delay;
        /// the first Lakrits waits until Timer passes 10.
        /// </summary>
        private float _timeToSpawnDodskalle;
        private float _timeToSpawnLakrits = 10f;
        private float _startTimer;
        private float xPos;
        /// <summary>
        /// The x of the last randomly placed spawn, starting at 0; every spawn position is derived
        /// from it.
        /// </summary>
        float xPosOfLastBattery;
        bool firstTimeSpawningRGB = true;
        

        private void Start()
        {
            // Only one rgb attempt is scheduled.
            Invoke(nameof(SpawnRGB), 60);
            
        }

        private void Update()
        {
            // Nothing spawns during the first 1.5 seconds of the timer.
            if (GameManager.Instance.Timer <= 1.5f)
            {
                return;
            }
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            xPos = GameObject.FindGameObjectWithTag("Player").transform.position.x;
            if (GameManager.Instance.Timer > _timeToSpawnDodskalle)
            {
                SpawnDodskalle();
                // Example: at Timer 12 and gameSpeed 2, the 3-second interval puts the next
                // Dodskalle at 13.5.
                _timeToSpawnDodskalle = GameManager.Instance.Timer + _timeBetweenSpawnsDodskalle/GameManager.Instance.gameSpeed;
            }
            if (GameManager.Instance.Timer > _timeToSpawnLakrits)
            {
                SpawnLakrits();
                _timeToSpawnLakrits = GameManager.Instance.Timer + _timeBetweenSpawnsLakrits / GameManager.Instance.gameSpeed;
            }
            // Slow-motion pickups only fall once gameSpeed reaches 6.
            if (GameManager.Instance.Timer > _timeBetweenSpawnsSlowMo && GameManager.Instance.gameSpeed >= 6f)
            {
                SpawnSlowMo();
                _timeBetweenSpawnsSlowMo = GameManager.Instance.Timer + Random.Range(10, 15);
            }
            // Heal pickups only fall while HP is not 5 and gameSpeed is at least 6.5.
            if (GameManager.Instance.Timer > _timeBetweenSpawnsHeal && GameManager.Instance.gameSpeed >= 6.5f && GameManager.Instance.HealthSystem.GetHP() != 5)
            {
                SpawnHeal();
                _timeBetweenSpawnsHeal = GameManager.Instance.Timer + Random.Range(25, 35);
            }
            
            
        }

        

        private void SpawnDodskalle()
        {
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            // The new x is within 3 units of the last spawn and clamped to the range -5 to 5.
            float xpos = Mathf.Clamp(xPosOfLastBattery + Random.Range(-3f, 3f), -5f, 5f);
            // When the new x is less than 1 unit to the right of the last one, including any move
            // left, it is nudged 0.5 toward zero. The large multiplier makes Clamp act as the sign
            // of xpos, so 2 becomes 1.5, -2 becomes -1.5, and 0 is unchanged.
            if((xpos - xPosOfLastBattery) < 1 )
            {
                xpos += (Mathf.Clamp(xpos * 10000, -1, 1) * -0.5f);
            }

            Vector3 vector3 = new Vector3(xpos, 5);
            Instantiate(Dodskalle, vector3, Quaternion.identity);
            // Stored so the next random spawn is placed relative to this one.
            xPosOfLastBattery = xpos;
        }

        private void SpawnLakrits()
        {
            if (GameManager.Instance.GameOver)
            {
                return;
            }

            if(FindObjectOfType<Wipe>())
            {
                return;
            }

            float howDistant;
            // Lakrits is placed 3 units from the last spawn, to the left when that spawn was right
            // of 0 and to the right otherwise: last x 4 gives 1, last x -2 gives 1, last x 0 gives
            // 3.
            if (xPosOfLastBattery > 0)
            {
                howDistant = xPosOfLastBattery - 3;

            }
            else
            {
                howDistant = xPosOfLastBattery + 3;
            }

            Vector3 vector3 = new Vector3(howDistant, 5);
            Instantiate(Lakrits, vector3, Quaternion.identity);
        }

        private void SpawnSlowMo()
        {
            if (FindObjectOfType<Wipe>())
            {
                return;
            }
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            float xpos = Mathf.Clamp(xPosOfLastBattery + Random.Range(-3f, 3f), -5f, 5f);
            if ((xpos - xPosOfLastBattery) < 1)
            {
                xpos += (Mathf.Clamp(xpos * 10000, -1, 1) * -0.5f);
            }

            Vector3 vector3 = new Vector3(xpos, 5);
            Instantiate(slowmo, vector3, Quaternion.identity);
            xPosOfLastBattery = xpos;
        }

        private void SpawnHeal()
        {
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            if (FindObjectOfType<Wipe>())
            {
                return;
            }
            // Heal uses a narrower spread of 2 units either way, compared with 3 for the other
            // random spawns.
            float xpos = Mathf.Clamp(xPosOfLastBattery + Random.Range(-2f, 2f), -5f, 5f);
            if ((xpos - xPosOfLastBattery) < 1)
            {
                xpos += (Mathf.Clamp(xpos * 10000, -1, 1) * -0.5f);
            }
            Vector3 vector3 = new Vector3(xpos, 5);
            Instantiate(heal, vector3, Quaternion.identity);
            xPosOfLastBattery = xpos;
        }

        private void SpawnRGB()
        {
            
            if (GameManager.Instance.GameOver)
            {
                return;
            }
            if (firstTimeSpawningRGB)
            {
                Debug.Log("spawning?");
                // The integer Random.Range excludes 100, so the draw is 0 to 99 and gives a 1 in
                // 100 chance.
                if(Random.Range(0,100) == 15)
                {
                    Debug.Log("spawning!");
                    // Placed one unit to the right of the last random spawn, with no clamp to the
                    // -5 to 5 range.
                    float xpos = xPosOfLastBattery +1;
                    Vector3 vector3 = new Vector3(xpos, 5);
                    Instantiate(rgb, vector3, Quaternion.identity);
                    firstTimeSpawningRGB = false;
                }
            }
            

            
        }

    }

}
