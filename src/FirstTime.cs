/*
 * On a launch with no recorded deaths, this pauses the game and shows an intro screen. Close hides
 * both screen pages and ramps the time scale back up from 0.1 in steps of 0.1.
 */
using UnityEngine;

public class FirstTime : MonoBehaviour
{
    [SerializeField] GameObject FirstTimeScreen;
    [SerializeField] GameObject FirstTimeScreenP2;
    private void Start()
    {
        if (PlayerPrefs.GetInt("deaths",0) == 0)
        {
            Time.timeScale = 0f;
            Time.fixedDeltaTime = 0.00f;
            FirstTimeScreen.SetActive(true);
        }
    }


    public void Close()
    {
        FirstTimeScreen.SetActive(false);
        FirstTimeScreenP2.SetActive(false);
        Time.timeScale = 0.1f;
        BackToNormalSpeed();
    }
    void BackToNormalSpeed()
    {
        // Each step also rescales fixedDeltaTime, so physics keeps the same number of steps per
        // unit of game time.
        Time.timeScale += 0.1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        if (Time.timeScale < 1)
        {
            Invoke("BackToNormalSpeed", 0.01f);
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void RemoveAnimation()
    {
        Destroy(FirstTimeScreen.GetComponent<Animator>());
    }
}
