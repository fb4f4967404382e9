/*
 * When the death summary appears, this converts the run's score into coins and saves the new
 * balance and the lifetime total. It then writes a pluralized summary, rewriting it every five
 * seconds.
 */
using UnityEngine;
using TMPro;

public class DeathScoreShower : MonoBehaviour
{
    private string coins;
    private string points;
    public int earnedCoins;
    public void OnEnable()
    {
        // Integer division drops the remainder, so 57 points give 5 coins.
        earnedCoins = GameManager.Instance.Score / 10;
        // The balance is set from the amount read at game start rather than added to the current
        // value.
        PlayerPrefs.SetInt("money", GameManager.Instance.startMoney+earnedCoins);
        PlayerPrefs.SetInt("totalMoney", PlayerPrefs.GetInt("totalMoney", 0) + earnedCoins);
        ChangeText();
    }
    public void ChangeText()
    {
        if(PlayerPrefs.GetInt("money",0)- GameManager.Instance.startMoney == 1)
        {
            coins = "coin!";
        }
        else
        {
            coins = "coins!";
        }
        if(GameManager.Instance.Score == 1)
        {
            points = "point";
        }
        else
        {
            points = "points";
        }
        GetComponent<TextMeshProUGUI>().text = "You got " + GameManager.Instance.Score.ToString() + " "+ points + " and "+ (PlayerPrefs.GetInt("money", 0) - GameManager.Instance.startMoney).ToString() + " " + coins;
        Invoke("ChangeText", 5f);
    }
}
