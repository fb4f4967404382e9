/*
 * On enable, submits the current score under the saved username when it is at least the stored
 * high score, then calls SetHighscore.
 */
using UnityEngine;

public class UploadNewHighscore : MonoBehaviour
{
    private Highscores highscores;

    void OnEnable()
    {
        // Equal scores are uploaded as well.
        if (GameManager.Instance.Score < PlayerPrefs.GetFloat("HighScore"))
        {
            return;
        }
        highscores = gameObject.GetComponent<Highscores>();
        highscores.AddNewHighscore(PlayerPrefs.GetString("username", "nousername"), GameManager.Instance.Score);
        GameManager.Instance.SetHighscore();
    }
}
