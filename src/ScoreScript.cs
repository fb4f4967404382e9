/*
 * When enabled, slows time to 0.8, closes the pause panels, hides the game GUI and records the
 * high score. RestartScene resets time to 1 before reloading the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreScript : MonoBehaviour
{
    [SerializeField] private PauseMenu pauseMenu;
    [SerializeField] private GameObject gameGUI;
    
    public void RestartScene()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void OnEnable()
    {
        Time.timeScale = 0.8f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        pauseMenu.ResumeWithoutSpeedChange();
        GameManager.Instance.SlowDown();
        gameGUI.SetActive(false);
        GameManager.Instance.SetHighscore();
        
    }
}
