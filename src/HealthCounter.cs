/*
 * Writes the player's current HP as text every frame and destroys its own object once the run is
 * over.
 */
using UnityEngine;
using TMPro;

public class HealthCounter : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI health;
    private void Awake()
    {
        health = GetComponent<TextMeshProUGUI>();
    }
    private void OnGameEnded()
    {
        GameManager.Instance.GameEnded -= OnGameEnded;
        // Destroy takes effect at the end of the frame, so this frame's text update still runs.
        Destroy(gameObject);
    }
    private void Update()
    {
        if (GameManager.Instance.GameOver)
        {
            OnGameEnded();
        }
        health.text = "Health: " + GameManager.Instance.HealthSystem.GetHP().ToString();
    }
}
