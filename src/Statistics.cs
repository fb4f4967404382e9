/*
 * Each time the statistics screen is enabled, fills it from PlayerPrefs with playtime, launches,
 * total jumps, deaths and coins earned.
 */
using TMPro;
using UnityEngine;

public class Statistics : MonoBehaviour
{
    public TextMeshProUGUI playtimeCounter;
    public TextMeshProUGUI launchesCounter;
    public TextMeshProUGUI jumpCounter;
    public TextMeshProUGUI deathCounter;
    public TextMeshProUGUI earntCoinsCounter;
    void OnEnable()
    {
        var seconds = (int)PlayerPrefs.GetFloat("playtime", 0);

        // Under an hour shows whole minutes (2700 seconds gives 45m); from an hour up it shows
        // whole hours rounded down (5400 seconds gives 1h).
        if (seconds < 3600)
        {
            playtimeCounter.text = System.TimeSpan.FromSeconds(seconds).Minutes.ToString() + "m";
        }
        else
        {
            playtimeCounter.text = ((int)System.TimeSpan.FromSeconds(seconds).TotalHours).ToString() + "h";
        }
        Debug.Log(seconds);


        launchesCounter.text = PlayerPrefs.GetInt("starts", 1).ToString();
        jumpCounter.text = PlayerPrefs.GetInt("totalJumps", 0).ToString();
        deathCounter.text = PlayerPrefs.GetInt("deaths", 0).ToString();
        earntCoinsCounter.text = PlayerPrefs.GetInt("totalMoney", 0).ToString();
    }
   


}
