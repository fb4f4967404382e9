/*
 * Loads the scene named "Endless".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayEndless : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene("Endless");
    }
}
