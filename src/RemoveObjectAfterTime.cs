/*
 * Destroys its GameObject _time seconds after creation, one second by default.
 */
using UnityEngine;

public class RemoveObjectAfterTime : MonoBehaviour
{
    [SerializeField] private float _time = 1;

    private void Awake()
    {
        Destroy(gameObject, _time);
    }
}
