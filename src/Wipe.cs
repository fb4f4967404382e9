/*
 * Marker object that destroys itself after a short delay; FoodSpawner checks whether one exists.
 */
using UnityEngine;

public class Wipe : MonoBehaviour
{
    [SerializeField]
    private float timeBeforeGetDestroyed = 0.2f;
    void Start()
    {
        Destroy(gameObject, timeBeforeGetDestroyed);
    }

}
