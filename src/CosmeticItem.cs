/*
 * Asset type for one skin or background, made from the editor's asset menu. The serialized private
 * fields are exposed read-only, and the public fields are set in the inspector and read directly
 * by the manager, the shop UI and the switcher.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "New Cosmetic", menuName = "Cosmetic Item")]
public class CosmeticItem : ScriptableObject
{
    [SerializeField]
    string cosmeticName;
    [SerializeField]
    private string animationName;
    [SerializeField]
    private int price;
    [SerializeField]
    private int menuOrder;
    
    public Sprite Icon;
    public AnimationClip cosmetic;
    public AnimationClip secondAnimation;
    public AudioClip audioClip;
    public AudioClip audioClip2;
    public Sprite extraSprite1;
    public Sprite extraSprite2;
    public Sprite extraSprite3;
    public UnityEngine.Video.VideoClip videoClip;
    public bool purchasable = true;
    public GameObject effects;
    public string unlockReason;
    public string longUnlockExplanation;
    public bool flippable;
    public string Name
    {
        get { return cosmeticName; }
    }
    /// <summary>
    /// This value is part of the saved ownership key, and it is also the Animator state name played
    /// for the equipped skin.
    /// </summary>
    public string AnimationName
    {
        get { return animationName; }
    }
    public int Price
    {
        get { return price; }
    }
    public int MenuOrder
    {
        get { return menuOrder; }
    }
}
