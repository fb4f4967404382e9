/*
 * In the main menu, once the skins have loaded, shows the unlock banner once for each milestone
 * skin that is owned and whose Showed...UnlockScreen flag is still 0, then sets the flag to 1.
 */
using UnityEngine;

public class UnlockScreenShower : MonoBehaviour
{
    [SerializeField] private CosmeticManager cosmeticManager;
    [SerializeField] private GameObject unlockScreen;
    private readonly string[,] milestoneSkins =
    {
        { "trol", "Showed200PointUnlockScreen" },
        { "crown", "Showed400PointUnlockScreen" },
        { "evilrobot", "ShowedEvilRobotUnlockScreen" },
        { "tiredrobot", "ShowedTiredRobotUnlockScreen" },
    };

    private void Start()
    {
        CosmeticManager.OnLoadedCosmetics += OnLoadedCosmetics;
    }

    private void OnLoadedCosmetics(string type)
    {
        if (type != "Skin")
        {
            return;
        }
        CosmeticManager.OnLoadedCosmetics -= OnLoadedCosmetics;
        foreach (CosmeticItem item in cosmeticManager.Cosmetics)
        {
            for (int i = 0; i < milestoneSkins.GetLength(0); i++)
            {
                string flag = milestoneSkins[i, 1];
                if (item.AnimationName == milestoneSkins[i, 0] && PlayerPrefs.GetInt("Skin" + item.AnimationName, 0) == 1 && PlayerPrefs.GetInt(flag, 0) == 0)
                {
                    Instantiate(unlockScreen, transform).GetComponent<UnlockedCosmeticScreen>().SetStuff(item.longUnlockExplanation, item.Icon);
                    PlayerPrefs.SetInt(flag, 1);
                }
            }
        }
    }
}
