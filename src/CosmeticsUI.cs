/*
 * Drives one shop carousel. Awake restores the equipped index into the shared CosmeticManager,
 * Next and Previous move that index with wraparound, and UpdateUI shows the name, icon and button
 * state for the current index. Equip is the button handler: it equips an owned item, asks for
 * confirmation and then calls Buy, or shows a timed refusal. UIForWhat prefixes every PlayerPrefs
 * key used here, so it needs to match the manager's typeOfCosmetic for ownership to line up.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class CosmeticsUI : MonoBehaviour
{
    [SerializeField] private string UIForWhat;
    [SerializeField] private CosmeticManager cosmeticManager;
    [SerializeField] private Image preview;
    [SerializeField] private TextMeshProUGUI textPreview;
    [SerializeField] private TextMeshProUGUI equipButtonText;
    [SerializeField] private Button equipButton;
    [SerializeField] private Button openCustomizationButton;
    [SerializeField] private AudioSource purchase;
    [SerializeField] AudioClip purchaseClip;
    [SerializeField] AudioClip notEnoughMoneyClip;
    /// <summary>
    /// Set by the first Equip press on an affordable item and cleared by every UpdateUI, so a
    /// purchase takes two presses with no refresh between them.
    /// </summary>
    bool confirmation;
    bool bgLoaded;
    bool skinsLoaded;
    void Awake()
    {
        CosmeticManager.OnLoadedCosmetics += OnCosmeticsLoaded;
        // The saved value is a position in the MenuOrder-sorted array, not an item identity, so
        // changing MenuOrder values changes which item counts as equipped.
        cosmeticManager.Index = PlayerPrefs.GetInt("equipped" + UIForWhat, 0);
    }
    void OnDestroy()
    {
        CosmeticManager.OnLoadedCosmetics -= OnCosmeticsLoaded;
    }
    /// <summary>
    /// The event is static, so each instance hears both the Skin and the Background loads. The
    /// customization button only becomes usable after both have arrived.
    /// </summary>
    public void OnCosmeticsLoaded(string type)
    {
        if(type=="Background")
            bgLoaded = true;
        else if(type == "Skin")
            skinsLoaded = true;
        if(skinsLoaded && bgLoaded && openCustomizationButton !=null)
        {
            openCustomizationButton.interactable = true;
        }
    }
    public void Next()
    {
        cosmeticManager.Index += 1;
        // Moving past the last item wraps to 0, and Previous wraps from below 0 to the last item.
        if (cosmeticManager.Index > cosmeticManager.Cosmetics.Length - 1)
        {
            cosmeticManager.Index = 0;
        }
    }
    public void Previous()
    {
        cosmeticManager.Index -= 1;
        if (cosmeticManager.Index < 0)
        {
            cosmeticManager.Index = cosmeticManager.Cosmetics.Length - 1;
        }
    }
    public void UpdateUI()
    {
        confirmation = false;
        textPreview.text = cosmeticManager.Cosmetics[cosmeticManager.Index].Name;
        preview.sprite = cosmeticManager.Cosmetics[cosmeticManager.Index].Icon;
        // There are four button states. Owned and equipped gives a greyed, disabled Equipped
        // button, and owned but not equipped gives Equip. A buyable item shows its price, so Price
        // 150 reads "150 coins", and anything else shows Locked.
        if (PlayerPrefs.GetInt(UIForWhat + cosmeticManager.Cosmetics[cosmeticManager.Index].AnimationName, 0) == 1 && PlayerPrefs.GetInt("equipped" + UIForWhat, 0) == cosmeticManager.Index)
        {
            equipButtonText.text = "Equipped";
            equipButton.interactable = false;
            equipButton.gameObject.GetComponent<Image>().color = new Color32(100, 100, 100, 255);
        }
        else
        {
            if (PlayerPrefs.GetInt(UIForWhat + cosmeticManager.Cosmetics[cosmeticManager.Index].AnimationName, 0) == 1)
            {
                equipButtonText.text = "Equip";
            }
            else if(cosmeticManager.Cosmetics[cosmeticManager.Index].purchasable)
            {
                equipButtonText.text = cosmeticManager.Cosmetics[cosmeticManager.Index].Price.ToString() + " coins";
            }
            else
            {
                equipButtonText.text = "Locked";
            }
            equipButton.interactable = true;
            equipButton.gameObject.GetComponent<Image>().color = Color.white;
        }
    }
    public void Equip()
    {
        if (PlayerPrefs.GetInt(UIForWhat + cosmeticManager.Cosmetics[cosmeticManager.Index].AnimationName, 0) == 1)
        {
            PlayerPrefs.SetInt("equipped" + UIForWhat, cosmeticManager.Index);
            Debug.Log(cosmeticManager.Index);
        }
        else if(cosmeticManager.Cosmetics[cosmeticManager.Index].purchasable)
        {
            if(PlayerPrefs.GetInt("money",0)< cosmeticManager.Cosmetics[cosmeticManager.Index].Price)
            {
                equipButton.GetComponent<Animator>().Play("notenoughmoney", 0);
                equipButton.GetComponent<AudioSource>().PlayOneShot(notEnoughMoneyClip);
                equipButtonText.text = "Not enough money";
                // The label is restored after two seconds through UpdateUI, which Invoke looks up
                // by its method name.
                Invoke("UpdateUI", 2f);     
                return;
            }
            else
            {
                if(confirmation == false)
                {
                    equipButtonText.text = "Are you sure?";
                    confirmation = true;
                    return;
                }
                else
                {
                    
                    if (PlayerPrefs.GetInt("money", 0) >= cosmeticManager.Cosmetics[cosmeticManager.Index].Price)
                    {
                        Buy();
                    }
                }
            }
        }
        else
        {
            equipButton.GetComponent<Animator>().Play("notenoughmoney", 0);
            equipButtonText.text = cosmeticManager.Cosmetics[cosmeticManager.Index].unlockReason;
            Invoke("UpdateUI", 2f);
            return;
        }
        // Reached after equipping or buying. Buying only marks the item owned, so equipping it
        // takes another press.
        UpdateUI();
    }
    public void Buy()
    {
        int total = PlayerPrefs.GetInt("totalPurchased" + UIForWhat, 0);
        // Deducts the price and marks the item owned, so a 150-coin item bought with 400 coins
        // leaves 250.
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) - cosmeticManager.Cosmetics[cosmeticManager.Index].Price);
        PlayerPrefs.SetInt(UIForWhat + cosmeticManager.Cosmetics[cosmeticManager.Index].AnimationName, 1);
        purchase.PlayOneShot(purchaseClip);
        // Increments the per-type purchase count that CosmeticManager also recomputes from the
        // ownership flags.
        PlayerPrefs.SetInt("totalPurchased" + UIForWhat, 1+total);
        Debug.Log("totalPurchased" + UIForWhat);
        UpdateUI();
    }
}
