/*
 * Loads the scene named "Platformer".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayPlatformer : MonoBehaviour
{
    public void Play()
    {
        SceneManager.LoadScene("Platformer");
    }
}
