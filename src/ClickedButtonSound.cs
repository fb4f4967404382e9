/*
 * Adds its own AudioSource at start and plays the ButtonClick clip from Resources whenever
 * PlaySound is called.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ClickedButtonSound : MonoBehaviour
{
    private AudioSource audioSource;
    private AudioMixerGroup audioMixer;

    void Start()
    {
        if (audioMixer != null)
        {
            audioMixer.name = "NewAudioMixer";
        }
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.outputAudioMixerGroup = audioMixer;
    }

    public void PlaySound()
    {
        // The clip is loaded on every call, and audioSource is only set once Start has run.
        audioSource.PlayOneShot(Resources.Load<AudioClip>("ButtonClick"));
    }
}
