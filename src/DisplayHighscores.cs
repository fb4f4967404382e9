/*
 * Shows an online leaderboard. Enabling it resets the rows to bare rank numbers and starts a loop
 * on the sibling Highscores component: it downloads at once, again 1.5 seconds later, and then
 * every 30 seconds. OnHighscoresDownloaded fills the rows from the list it receives.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class DisplayHighscores : MonoBehaviour {

	[SerializeField]
	private TextMeshProUGUI[] highscoreUserText;
	[SerializeField]
	private TextMeshProUGUI[] highscoreText;

	private Highscores highscoreManager;
    private int firstTime;
    void OnEnable()
	{
		for (int i = 0; i < highscoreUserText.Length; i++)
		{
			highscoreUserText[i].text = (i + 1) + "";
            highscoreText[i].text = "";
        }
		highscoreManager = GetComponent<Highscores>();
        StartCoroutine("RefreshHighscores");
	}

	public void OnHighscoresDownloaded(Highscores._Highscore[] highscoreList)
	{
		for (int i = 0; i < highscoreUserText.Length; i++)
		{
			highscoreUserText[i].text = (i+1) + ". Fetching...";
			// Rows past the end of the list keep the Fetching label and any old score text, so a
			// list of three fills ranks 1 to 3 only.
			if (highscoreList.Length > i)
			{
				highscoreUserText[i].text = (i+1)+". "+highscoreList[i].username;
				highscoreText[i].text = highscoreList[i].score.ToString();
			}
		}
    }
    IEnumerator RefreshHighscores()
    {
        while (true)
        {
            if(firstTime == 0)
            {
                highscoreManager.DownloadHighscores();
                yield return new WaitForSeconds(1.5f);
                firstTime++;
            }
            else
            {
                highscoreManager.DownloadHighscores();
                yield return new WaitForSeconds(30);
            }
        }
    }
}
