/*
 * Spawns a random platform prefab at this object's position every TimeBetweenSpawns seconds.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{

    [SerializeField] private GameObject[] platforms;
    /// <summary>
    /// Starting at 3 makes the first spawn happen on the first frame when the interval is the
    /// default 3.
    /// </summary>
    private float Timer = 3;
    [SerializeField] private float TimeBetweenSpawns = 3;

    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer >= TimeBetweenSpawns)
        {
            Timer = 0;
            Instantiate(platforms[Random.Range(0, platforms.Length)], new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
        }

    }
}
