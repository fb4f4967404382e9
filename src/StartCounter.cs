/*
 * Sets up each app launch from a persistent object: it keeps a single instance across scene loads,
 * sets the frame rate and fullscreen, normalizes saved settings and counts launches. When the
 * saved count is zero it also applies first-launch defaults.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartCounter : MonoBehaviour
{
    private void Awake()
    {
        // The count includes this object, so more than one means another instance already exists.
        bool isDuplicated = GameObject.FindGameObjectsWithTag("StartCounter").Length > 1;
        if (isDuplicated)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 120;
        Screen.fullScreen = true;
        // Writes the control scheme back so the key always exists, defaulting to 1.
        PlayerPrefs.SetInt("controls", PlayerPrefs.GetInt("controls", 1));
        PlayerPrefs.SetString("username", PlayerPrefs.GetString("username").ToLower());
    }

    void Start()
    {



        PlayerPrefs.SetInt("Skinidle", 1);
        PlayerPrefs.SetInt("Backgroundbg", 1);

        if (PlayerPrefs.GetInt("starts", 0) == 0)
        {
            PlayerPrefs.SetFloat("MusicVolume", -15f);
            PlayerPrefs.SetFloat("Brightness", 0F);

            Debug.Log("first time launching");
            PlayerPrefs.SetInt("equippedSkin", 0);
            PlayerPrefs.SetInt("equippedBackground", 0);

        }

        // Incremented after the first-launch check, so a count of 0 there means there was no
        // earlier launch.
        PlayerPrefs.SetInt("starts", (PlayerPrefs.GetInt("starts", 0) + 1));
    }
}
