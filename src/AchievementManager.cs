/*
 * Keeps one scene-persistent object that waits for three signals from
 * CosmeticManager.OnCountedCosmetics: skins counted, backgrounds counted and Play Games login.
 * Each sets a static flag, and once all three are set the handler unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public List<string> achievementsToAward;

    private static bool skinsCounted;
    private static bool backgroundsCounted;
    private static bool loggedInToGooglePlayGames;

    void Awake()
    {
        // Finding another object with this tag means an instance already exists, so this one is
        // destroyed.
        if (GameObject.FindGameObjectsWithTag("AchievementManager").Length > 1)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        CosmeticManager.OnCountedCosmetics += OnCountedCosmeticsAndPlayGamesLoaded;
    }

    void OnCountedCosmeticsAndPlayGamesLoaded(string type)
    {
        if (type == "Skin")
        {
            skinsCounted = true;
        }
        else if (type == "Background")
        {
            backgroundsCounted = true;
        }
        else if (type == "PlayGames")
        {
            loggedInToGooglePlayGames = true;
        }

        // The flags are static, so they are shared by all instances; any other type string sets
        // nothing but still reaches this check.
        if (skinsCounted && backgroundsCounted && loggedInToGooglePlayGames)
        {
            CosmeticManager.OnCountedCosmetics -= OnCountedCosmeticsAndPlayGamesLoaded;
        }
    }
}
