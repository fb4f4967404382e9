/*
 * Runs the in-game pause. The pause input opens the menu, steps back through its sub-panels, or
 * resumes. Time is eased down to zero on pause and back up to one on resume through
 * self-rescheduling Invoke calls, and changingSpeed stays true for the whole ramp so further
 * presses are ignored until it ends. GameIsPaused is static, so quitting and restarting clear it
 * before leaving the scene. The death screen appears when GameManager raises GameEnded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene loads and is shared by every instance.
    /// </summary>
    public static bool GameIsPaused = false;
    private Controls _controls;
    [SerializeField] private GameObject pauseMenuUI;
    [SerializeField] private GameObject pauseBackground;
    [SerializeField] private GameObject quitConfirm;
    [SerializeField] private GameObject restartConfirm;
    [SerializeField] private GameObject UISettings;
    [SerializeField] private GameObject deathScreen;
    [SerializeField] private GameObject controls;
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject TiltConfiguration;
    [SerializeField] private GameObject TiltCalibration;
    [SerializeField] private Slider graphicsSlider;
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider sfxSlider;
    [SerializeField] private Slider renderScaleSlider;
    [SerializeField] private Slider UIOpacity;
    [SerializeField] private Slider UIScale;
    [SerializeField] private GameObject gameGUI;
    private bool changingSpeed = false;
    private float originalGameSpeed;
    private float originalSoundPitch;

    private void Awake()
    {
        _controls = new Controls();

        // Subscribed once in Awake; the action only fires while _controls is enabled, between
        // OnEnable and OnDisable.
        _controls.CatchCandy.PauseGame.performed += ctx => PauseGame();

        GameManager.Instance.GameEnded += OnGameEnded;
    }

    private void OnGameEnded()
    {
        deathScreen.gameObject.SetActive(true);
    }

    public void PauseGame()
    {
        if (GameManager.Instance.GameOver)
        {
            return;
        }
        // When already paused, the press acts as back. From the main pause panel it resumes. From
        // tilt configuration it goes to UI settings unless calibration is running. From any other
        // sub-panel it returns to the pause panel.
        if (GameIsPaused)
        {
            if (pauseMenuUI.activeInHierarchy)
            {
                Resume();
            }
            else if (TiltConfiguration.activeInHierarchy)
            {
                if (TiltCalibration.activeInHierarchy)
                {
                    return;
                }
                else
                {
                    TiltConfiguration.SetActive(false);
                    UISettings.SetActive(true);
                }
            }
            else
            {
                UISettings.SetActive(false);
                restartConfirm.SetActive(false);
                quitConfirm.SetActive(false);
                pauseMenuUI.SetActive(true);
            }
        }
        else
        {
            Pause();
        }
    }

    public void Resume()
    {
        if (changingSpeed == true)
        {
            return;
        }
        changingSpeed = true;
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<PitchMatchSpeed>().Pause(false);
        gameGUI.SetActive(true);
        ResumeWithoutSpeedChange();
        IncreaseSpeed();
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    /// <summary>
    /// Closes every pause panel and clears the flag without touching the time scale; ScoreScript
    /// calls it when it is enabled.
    /// </summary>
    public void ResumeWithoutSpeedChange()
    {
        UISettings.SetActive(false);
        pauseBackground.SetActive(false);
        quitConfirm.SetActive(false);
        pauseMenuUI.SetActive(false);
        restartConfirm.SetActive(false);
        GameIsPaused = false;
    }

    public void SaveSliders()
    {
        StartCoroutine("Save");
    }
    public IEnumerator Save()
    {
        // Waiting in real time lets the coroutine continue while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0);
        PlayerPrefs.SetFloat("PostProcessing", graphicsSlider.value);
        PlayerPrefs.SetFloat("RenderScale", renderScaleSlider.value);
        PlayerPrefs.SetFloat("MusicVolume", musicSlider.value);
        if (musicSlider.value == -40)
            PlayerPrefs.SetFloat("MusicVolume", -80);
        PlayerPrefs.SetFloat("SFXVolume", sfxSlider.value);
        if (sfxSlider.value == -40)
            PlayerPrefs.SetFloat("SFXVolume", -80);
        PlayerPrefs.SetFloat("UISize", UIScale.value);
        PlayerPrefs.SetFloat("UIOpacity", UIOpacity.value);
    }

    private void IncreaseSpeed()
    {
        GameManager.Instance.InvokeSpeedChanging();
        // Each step adds 0.01 and reschedules after 0.005 scaled seconds, so a resume from 0 takes
        // about 100 steps. Past 0.99 the scale is set to exactly 1 and the lock is released.
        Time.timeScale += .01f;
        // The physics step shrinks with the scale; for example, a scale of 0.5 gives a fixed step
        // of 0.01 seconds.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        if (Time.timeScale <= 0.99)
        {
            Invoke("IncreaseSpeed", 0.005f);
            changingSpeed = true;
        }

        else
        {
            Time.timeScale = 1f;
            changingSpeed = false;
        }


    }

    void Pause()
    {
        if (changingSpeed == true)
        {
            return;
        }
        // Pausing is refused during the tutorial.
        if (GameManager.Instance.tutorial == true)
        {
            return;
        }
        changingSpeed = true;
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<PitchMatchSpeed>().Pause(true);
        gameGUI.SetActive(false);

        if (Time.timeScale == 0)
        {
            return;
        }

        GameIsPaused = true;
        // The menu appears at once, while the slowdown starts 0.1 scaled seconds later.
        Invoke("SlowDown", 0.1f);

        pauseBackground.SetActive(true);
        pauseMenuUI.SetActive(true);

        // Sliders are refreshed from saved values, with defaults used when a key is missing.
        graphicsSlider.value = PlayerPrefs.GetFloat("PostProcessing", 1.0f);
        musicSlider.value = PlayerPrefs.GetFloat("MusicVolume", 0.6f);
        sfxSlider.value = PlayerPrefs.GetFloat("SFXVolume", 1.0f);


    }

    void TimeScale0()
    {
        Time.timeScale = 0;
        Time.fixedDeltaTime = 0f;

    }

    void SlowDown()
    {
        GameManager.Instance.InvokeSpeedChanging();
        if (GameManager.Instance.GameOver)
        {
            return;
        }
        // Each step removes 0.1, starting from 1, and repeats after 0.01 scaled seconds. About ten
        // steps later the scale drops below 0.1, is forced to 0, and the lock is released.
        Time.timeScale -= .1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        if (Time.timeScale >= 0.1)
        {
            Invoke("SlowDown", 0.01f);
            changingSpeed = true;
        }
        else
        {
            Time.timeScale = 0;
            changingSpeed = false;
        }
    }

    public void YesQuit()
    {
        // Time scale is global and carries into the loaded scene, so it is reset before loading.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene("MainMenuScreen");
        // LoadScene takes effect on a later frame, so this save still runs in the current scene.
        GameManager.Instance.SaveThePlaytime();
    }

    public void YesRestart()
    {
        GameIsPaused = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        GameManager.Instance.SaveThePlaytime();
    }
    public void SaveSettings()
    {
        SaveSliders();
    }
    private void OnEnable()
    {
        _controls.Enable();
    }
    private void OnDisable()
    {
        _controls.Disable();
    }

}
