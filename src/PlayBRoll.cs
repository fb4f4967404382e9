/*
 * Plays a background cosmetic's video. It shows the equipped one once cosmetics finish loading or
 * when leaving the cosmetics screen, and the one at the manager's current index when previewing.
 */
using UnityEngine;
using UnityEngine.Video;

public class PlayBRoll : MonoBehaviour
{
    /// <summary>
    /// Looks up the VideoPlayer again on every access.
    /// </summary>
    VideoPlayer videoPlayer => GetComponent<VideoPlayer>();

    [SerializeField] private CosmeticManager cosmeticManager;

    private void Start()
    {
        CosmeticManager.OnLoadedCosmetics += OnCosmeticsLoaded;
    }
    private void OnCosmeticsLoaded(string type)
    {
        if (type == "Background")
        {
            videoPlayer.clip = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equippedBackground", 0)].videoClip;         
            // Unsubscribes after the first background load so later loads do not restart the
            // video.
            CosmeticManager.OnLoadedCosmetics -= OnCosmeticsLoaded;
            videoPlayer.Play();
        }
    }

    public void GoBackFromCosmetics()
    {
        videoPlayer.clip = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equippedBackground", 0)].videoClip;
        videoPlayer.Play();
    }

    public void PreviewBGs()
    {
        videoPlayer.clip = cosmeticManager.Cosmetics[cosmeticManager.Index].videoClip;
        videoPlayer.Play();

    }

}
