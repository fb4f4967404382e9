/*
 * Resets saved progress while keeping player settings. Reset reads the values to keep, wipes
 * PlayerPrefs, writes the starting unlocks and the kept values back, then shows a loading screen
 * and reloads the scene. Money overwrites the coin balance with a fixed value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetPlayerPrefs : MonoBehaviour
{
    [SerializeField] private GameObject loadingScreen;
    public void Reset()
    {
        // Every kept value must be read before DeleteAll below, since that call removes all keys.
        string username = PlayerPrefs.GetString("username", "Enter your username");
        float highscore = PlayerPrefs.GetFloat("HighScore", 0);
        int showedShopBelowTen = PlayerPrefs.GetInt("starts", 0);
        int controlMethod = PlayerPrefs.GetInt("controlMethod");
        float PostProcessing = PlayerPrefs.GetFloat("PostProcessing", 1.0f);
        float RenderScale = PlayerPrefs.GetFloat("RenderScale", 0.3f);
        float tiltOffset = PlayerPrefs.GetFloat("CalibratedTilt", 0f);
        float tiltSensitivity = PlayerPrefs.GetFloat("tiltSensitivity", 4.0f);
        float tiltDeadzone = PlayerPrefs.GetFloat("tiltDeadzone", 0);
        float UISize = PlayerPrefs.GetFloat("UISize", 1.0f);
        float UIOpacity = PlayerPrefs.GetFloat("UIOpacity", 0.5f);
        float musicVolume = PlayerPrefs.GetFloat("MusicVolume", 0.6f);
        float sfxVolume = PlayerPrefs.GetFloat("SFXVolume", 1.0f);
        float brightness = PlayerPrefs.GetFloat("Brightness", 1.0f);
        int Showed400PointScreen = PlayerPrefs.GetInt("Showed400PointUnlockScreen", 0);
        int Showed200PointScreen = PlayerPrefs.GetInt("Showed200PointUnlockScreen", 0);
        int ShowedEvilRobotScreen = PlayerPrefs.GetInt("ShowedEvilRobotUnlockScreen", 0);
        // Anything not written back after this point, such as the "money" balance, stays cleared.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Skinrobot", 1);
        PlayerPrefs.SetInt("Backgroundlab", 1);
        PlayerPrefs.SetInt("equippedSkin", 0);
        PlayerPrefs.SetInt("equippedBackground", 0);
        PlayerPrefs.SetFloat("HighScore", highscore);
        PlayerPrefs.SetString("username", username);
        PlayerPrefs.SetFloat("PostProcessing", PostProcessing);
        PlayerPrefs.SetInt("controlMethod", controlMethod);
        PlayerPrefs.SetFloat("MusicVolume", musicVolume);
        PlayerPrefs.SetFloat("SFXVolume", sfxVolume);
        PlayerPrefs.SetFloat("Brightness", brightness);
        PlayerPrefs.SetFloat("RenderScale", RenderScale);
        
        PlayerPrefs.SetFloat("CalibratedTilt", tiltOffset);
        PlayerPrefs.SetFloat("tiltSensitivity", tiltSensitivity);
        PlayerPrefs.SetFloat("tiltDeadzone", tiltDeadzone);
        PlayerPrefs.SetFloat("UISize", UISize);
        PlayerPrefs.SetFloat("UIOpacity", UIOpacity);
        // Two skins and two backgrounds end up marked 1, with index 0 equipped for both.
        PlayerPrefs.SetInt("Skinidle", 1);
        PlayerPrefs.SetInt("Backgroundbg", 1);
        PlayerPrefs.SetInt("equippedSkin", 0);
        PlayerPrefs.SetInt("equippedBackground", 0);
        // An unlock screen already shown, stored as 1 or 2, is kept as 2. One never shown stays
        // deleted and reads as missing.
        if (Showed200PointScreen == 1 || Showed200PointScreen == 2)
            PlayerPrefs.SetInt("Showed200PointUnlockScreen", 2);
        if (Showed400PointScreen == 1 || Showed400PointScreen == 2)
            PlayerPrefs.SetInt("Showed400PointUnlockScreen", 2);
        if (ShowedEvilRobotScreen == 1 || ShowedEvilRobotScreen == 2)
            PlayerPrefs.SetInt("ShowedEvilRobotUnlockScreen", 2);




        // Invoke uses scaled time, so the reload waits 1.5 seconds of game time while the loading
        // screen shows.
        Invoke("ReloadScene", 1.5f);
        loadingScreen.SetActive(true);

    }
    private void ReloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Money()
    {
        // Writes 99999999 to the "money" key, replacing any balance.
        PlayerPrefs.SetInt("money", 99999999);
    }
}
