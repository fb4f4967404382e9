/*
 * Plays the equipped background cosmetic's second audio clip from this object's AudioSource when
 * the scene starts.
 */
using UnityEngine;
using UnityEngine.Audio;
public class PlayEnvironmentEffect : MonoBehaviour
{
    [SerializeField] private CosmeticManager cosmeticManager;
    private AudioSource theme;

    // Use this for initialization
    void Start()
    {
        theme = GetComponent<AudioSource>();
        theme.clip = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equippedBackground", 0)].audioClip2;
        theme.Play();
    }
}
