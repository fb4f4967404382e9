/*
 * Drives the main menu by switching which panel GameObjects are active: each button method hides
 * the menu panel and shows one screen. Start builds its own Controls instance so the pause input
 * acts as a back key. PressedBack chooses where to return based on which sub-panels are open, and
 * backToMainMenu is the shared exit that shows the menu and hides the top-level screens.
 * SettingsSave copies the slider values into PlayerPrefs under the same keys the pause menu uses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.InputSystem;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject MainMenuScreen;
    [SerializeField] private GameObject StatsScreen;
    [SerializeField] private GameObject Options;
    [SerializeField] private GameObject Endless;
    [SerializeField] private GameObject Controls;
    [SerializeField] private GameObject TiltConfiguration;
    [SerializeField] private GameObject TiltCalibration;
    [SerializeField] private GameObject ResetConfirmation;
    [SerializeField] GameObject CustomizationScreen;
    [SerializeField] GameObject creditsScreen;
    [SerializeField] private Slider graphicsSlider;
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider sfxSlider;
    [SerializeField] private Slider renderScaleSlider;
    [SerializeField] private Slider opacitySlider;
    [SerializeField] private Slider sizeSlider;
    [SerializeField] private AudioSource menuClick;

    /// <summary>
    /// Input asset instance owned by this menu. It is created and enabled in Start and disabled in
    /// OnDestroy.
    /// </summary>
    private Controls _Controls;
    public void Start()
    {
        _Controls = new Controls();
        _Controls.Enable();
        // The global time scale persists across scene loads, so it is reset here to keep the menu
        // at normal speed whatever the previous scene left.
        Time.timeScale = 1;
        
        // The pause action doubles as the back button here. Because it is bound to started, it
        // fires once per press.
        _Controls.CatchCandy.PauseGame.started += ctx => PressedBack();
    }

    private void OnDestroy()
    {
        _Controls.Disable();
    }
    
    public void ClickEndless()
    {
        MainMenuScreen.SetActive(false);
        Endless.SetActive(true);
    }

    public void PressedBack()
    {
        menuClick.Play();

        // While tilt calibration is showing, back only plays the click and changes no panel.
        if (TiltCalibration.activeInHierarchy)
        {
            return;
        }

        // From tilt configuration or the reset prompt, back leads to the options panel rather than
        // to the main menu.
        if (TiltConfiguration.activeInHierarchy || ResetConfirmation.activeInHierarchy)
        {
            Settings();
            TiltConfiguration.SetActive(false);
            ResetConfirmation.SetActive(false);
        }
        else
        {
            backToMainMenu();
        }
    }

    public void OpenLink(string address)
    {
        Application.OpenURL(address);
    }


    public void OpenSkins()
    {
        MainMenuScreen.SetActive(false);
        CustomizationScreen.SetActive(true);
    }

    public void Settings()
    {
        MainMenuScreen.SetActive(false);
        Options.SetActive(true);
    }

    public void Statistics()
    {
        MainMenuScreen.SetActive(false);
        StatsScreen.SetActive(true);
    }

    public void backToMainMenu()
    {
        MainMenuScreen.SetActive(true);
        StatsScreen.SetActive(false);
        Endless.SetActive(false);
        Options.SetActive(false);
        Controls.SetActive(false);
        CustomizationScreen.SetActive(false);
        creditsScreen.SetActive(false);
    }

    public void QuitYes()
    {
        Application.Quit();
    }
    public void SettingsSave()
    {
        //this is saved also by PauseMenu but it needs to save here for the first time
        PlayerPrefs.SetFloat("PostProcessing", graphicsSlider.value);
        PlayerPrefs.SetFloat("UISize", sizeSlider.value);
        PlayerPrefs.SetFloat("UIOpacity", opacitySlider.value);
        PlayerPrefs.SetFloat("RenderScale", renderScaleSlider.value);
        PlayerPrefs.SetFloat("MusicVolume", musicSlider.value);
        // A music slider at its bottom value of -40 is stored as -80, so the lowest position is
        // saved below anything the slider itself can show.
        if (musicSlider.value == -40)
            PlayerPrefs.SetFloat("MusicVolume", -80);
        PlayerPrefs.SetFloat("SFXVolume", sfxSlider.value);
        if (sfxSlider.value == -40)
            PlayerPrefs.SetFloat("SFXVolume", -80);



    }




}
