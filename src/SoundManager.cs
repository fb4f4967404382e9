/*
 * Sets AudioMixer parameters: pitch, a fixed reverb level, and music and SFX volumes loaded from
 * PlayerPrefs at Start.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : MonoBehaviour
{
    public AudioMixer audioMixer;

    public void ChangePitch(float pitch)
    {
        audioMixer.SetFloat("pitch", pitch);
    }

    private void Start()
    {
        
        audioMixer.SetFloat("reverb", -1050);
        SetMusicVolume(PlayerPrefs.GetFloat("MusicVolume", 0.6f));
        SetSFXVolume(PlayerPrefs.GetFloat("SFXVolume", 1f));
        // Resets the pitch to 1 each time this object starts.
        ChangePitch(1f);
    }

    public void SetMusicVolume (float volume)
    {
        // A value of exactly -40 is replaced by -80, the AudioMixer's lowest decibel level, so
        // this setting mutes the group.
        if(volume == -40)
        {
            audioMixer.SetFloat("musicvolume", -80);
            return;
        }
        audioMixer.SetFloat("musicvolume", volume);
    }

    public void SetSFXVolume (float volume)
    {
        if (volume == -40)
        {
            audioMixer.SetFloat("sfxvolume", -80);
            return;
        }
        audioMixer.SetFloat("sfxvolume", volume);
    }

}
