/*
 * Applies the equipped skin to this object once skins have loaded. It either plays the item's
 * animation or shows its icon as a static sprite, and it optionally spawns the item's effects as a
 * child. It reacts only to the Skin event and unsubscribes after the first one, so it must
 * subscribe before CosmeticManager raises that event.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Animations;

public class CosmeticSwitcher : MonoBehaviour
{
    public CosmeticItem cosmeticItem;
    private Animator animator;
    public CosmeticManager cosmeticManager;
    [SerializeField] string CosmeticType;
    public bool effects;
    private void Start()
    {
        animator = GetComponent<Animator>();
        CosmeticManager.OnLoadedCosmetics += WhenCosmeticsAreLoaded;
    }
    private void OnDestroy()
    {
        CosmeticManager.OnLoadedCosmetics -= WhenCosmeticsAreLoaded;
    }
    private void WhenCosmeticsAreLoaded(string type)
    {
        if (type == "Skin")
        {
            cosmeticItem = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equipped" + CosmeticType, 0)];

            if (cosmeticItem.cosmetic != null)
            {
                animator.enabled = true;
                // A normalized time of 1.0 starts the state at its end.
                animator.Play(cosmeticItem.AnimationName, 0, 1.0f);
            }
            else
            {
                animator.enabled = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = cosmeticItem.Icon;
            }
            if (cosmeticItem.effects != null && effects)
            {
                Instantiate(cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equipped" + CosmeticType, 0)].effects, transform);
            }

            CosmeticManager.OnLoadedCosmetics -= WhenCosmeticsAreLoaded;
        }
    }
}
