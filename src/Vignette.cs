/*
 * Spawns the vignette prefab as a child of this object each time the health system raises
 * TookDamage.
 */
using UnityEngine;

public class Vignette : MonoBehaviour
{
    [SerializeField]
    private GameObject vignette;
    void Start()
    {
        GameManager.Instance.HealthSystem.TookDamage += TookDamageFunction;
    }

    public void TookDamageFunction()
    {
        Instantiate(vignette, gameObject.transform);
    }
}
