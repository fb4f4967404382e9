/*
 * Keeps a "Score: " label in step with GameManager's ScoreChanged event and destroys itself when
 * the game ends.
 */
using TMPro;
using UnityEngine;
public class ScoreText : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI scoreText;

    private void Awake()
    {
        scoreText = GetComponent<TextMeshProUGUI>();
        UpdateText();

        GameManager.Instance.ScoreChanged += UpdateText;
        GameManager.Instance.GameEnded += OnGameEnded;
    }

    private void OnGameEnded()
    {
        // Both handlers are removed first so GameManager's events stop calling into the destroyed
        // component.
        GameManager.Instance.ScoreChanged -= UpdateText;
        GameManager.Instance.GameEnded -= OnGameEnded;
        Destroy(gameObject); 
    }

    private void UpdateText()
    {
        scoreText.text = "Score: " + GameManager.Instance.Score.ToString();
    }

}
