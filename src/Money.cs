/*
 * Shows the saved coin balance from the "money" key in the attached TextMeshPro label whenever the
 * object is enabled.
 */
using TMPro;
using UnityEngine;

public class Money : MonoBehaviour
{
    private TextMeshProUGUI text;

    private void OnEnable()
    {
        text = GetComponent<TextMeshProUGUI>();
        UpdateCoins();
        Invoke("UpdateCoins", .01f);
    }

    public void UpdateCoins()
    {
        text.text = PlayerPrefs.GetInt("money", 0).ToString();
    }
}
