/*
 * Lives on the SoundManager object. Each frame it sets the music pitch to the time scale, so slow
 * motion slows the music too. Pause(true) pauses the music and stops following the time scale;
 * Pause(false) resumes both.
 */
using UnityEngine;

public class PitchMatchSpeed : MonoBehaviour
{
    private SoundManager soundManager;
    private PlayBGMusic music;
    private bool paused;

    private void Awake()
    {
        soundManager = GetComponent<SoundManager>();
        music = GetComponent<PlayBGMusic>();
    }

    private void Update()
    {
        if (!paused)
        {
            soundManager.ChangePitch(Time.timeScale);
        }
    }

    public void Pause(bool pause)
    {
        paused = pause;
        if (pause)
        {
            music.Pause();
        }
        else
        {
            music.UnPause();
        }
    }
}
