/*
 * Talks to the online leaderboard at serverAddress. add/NAME/SCORE stores a score (the server keeps
 * each name's best) and list returns one "username|score" line per entry, best first. A download
 * hands the list to the DisplayHighscores on the same object; a failed request is only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class Highscores : MonoBehaviour
{
    [SerializeField] private string serverAddress = "http://localhost:5080/";

    public struct _Highscore
    {
        public string username;
        public int score;

        public _Highscore(string username, int score)
        {
            this.username = username;
            this.score = score;
        }
    }

    public void AddNewHighscore(string username, int score)
    {
        StartCoroutine(UploadHighscore(username, score));
    }

    public void DownloadHighscores()
    {
        StartCoroutine("DownloadHighscoresFromServer");
    }

    IEnumerator UploadHighscore(string username, int score)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(serverAddress + "add/" + UnityWebRequest.EscapeURL(username) + "/" + score))
        {
            yield return www.SendWebRequest();
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("Error uploading: " + www.error);
            }
        }
    }

    IEnumerator DownloadHighscoresFromServer()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(serverAddress + "list"))
        {
            yield return www.SendWebRequest();
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("Error downloading: " + www.error);
                yield break;
            }
            GetComponent<DisplayHighscores>().OnHighscoresDownloaded(FormatHighscores(www.downloadHandler.text));
        }
    }

    _Highscore[] FormatHighscores(string textStream)
    {
        List<_Highscore> highscores = new List<_Highscore>();
        foreach (string line in textStream.Split('\n'))
        {
            string[] entry = line.Split('|');
            if (entry.Length == 2 && int.TryParse(entry[1], out int score))
            {
                highscores.Add(new _Highscore(entry[0], score));
            }
        }
        return highscores.ToArray();
    }
}
