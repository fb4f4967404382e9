/*
 * Redraws the heart row every frame from the player's HP.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeartDisplay : MonoBehaviour
{
    [SerializeField] private int numOfHearts;
    [SerializeField] private Image[] hearts;
    [SerializeField] private Sprite fullHeart;
    [SerializeField] private Sprite emptyHeart;
    [SerializeField] private Sprite invisible;
    private void Update()
    {
        for (int i = 0; i < hearts.Length; i++)
        {
            // Slots below the HP value are full, the rest of the first three slots are empty, and
            // any later slots are invisible. With HP 2 and five slots, that gives full, full,
            // empty, invisible, invisible. Slots at or past numOfHearts are disabled.
            if (i < GameManager.Instance.HealthSystem.GetHP())
            {
                hearts[i].sprite = fullHeart;
            }
            else if (i <= 2)
            {
                hearts[i].sprite = emptyHeart;
            }
            else
            {
                hearts[i].sprite = invisible;
            }

            if (i < numOfHearts)
            {
                hearts[i].enabled = true;
            }
            else
            {
                hearts[i].enabled = false;
            }
        }
    }
}
