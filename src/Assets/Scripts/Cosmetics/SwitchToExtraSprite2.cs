/*
 * At Start, sets this object's sprite to the second extra sprite of the cosmetic whose index is
 * saved under "equipped" plus the type (default 0).
 */
using UnityEngine;

namespace Assets.Scripts.Cosmetics
{
    public class SwitchToExtraSprite2 : MonoBehaviour
    {
        [SerializeField]
        CosmeticManager cosmeticManager;
        [SerializeField]
        private string CosmeticType;

        void Start()
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equipped" + CosmeticType, 0)].extraSprite2;
        }
    }
}
