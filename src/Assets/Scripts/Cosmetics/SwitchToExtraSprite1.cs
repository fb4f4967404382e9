/*
 * Swaps this object's sprite for the first extra sprite of the equipped cosmetic once
 * CosmeticManager reports that cosmetics of the configured type have loaded.
 */
using UnityEngine;

namespace Assets.Scripts.Cosmetics
{
    public class SwitchToExtraSprite1 : MonoBehaviour
    {
        [SerializeField]
        CosmeticManager cosmeticManager;
        [SerializeField]
        private string CosmeticType;

        void Start()
        {
            CosmeticManager.OnLoadedCosmetics += OnLoadedCosmetics;
        }

        private void OnLoadedCosmetics(string type)
        {
            if (type != CosmeticType)
            {
                return;
            }
            gameObject.GetComponent<SpriteRenderer>().sprite = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equipped" + CosmeticType, 0)].extraSprite1;
            // The event is static, so unsubscribing after the first matching load stops later
            // loads from reaching this component.
            CosmeticManager.OnLoadedCosmetics -= OnLoadedCosmetics;
        }
    }
}
