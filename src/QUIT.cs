/*
 * Returns to the scene named "MainMenuScreen".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class QUIT : MonoBehaviour
{
    public void Quit()
    {
        SceneManager.LoadScene("MainMenuScreen");
    }
}
