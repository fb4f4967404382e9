/*
 * Shows the stored best score. When InGame is set, it also refreshes whenever GameManager reports
 * a new highscore.
 */
using UnityEngine;
using TMPro;

public class Highscore : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    bool InGame = true;
    private void OnEnable()
    {
        if (InGame)
        {
            GameManager.Instance.SetTheHighscore += Instance_SetTheHighscore;
        }
        ChangeText();
    }

    private void Instance_SetTheHighscore()
    {
        ChangeText();
    }

    private void ChangeText()
    {
        text.text = "Highscore:" + PlayerPrefs.GetFloat("HighScore", 0).ToString();
    }
}
