/*
 * Plays the music clip of the equipped background cosmetic, found by its saved index, and exposes
 * pause and resume for that AudioSource.
 */
using UnityEngine;
using UnityEngine.Audio;
 public class PlayBGMusic : MonoBehaviour {
 
     [SerializeField] private CosmeticManager cosmeticManager;
     private AudioSource theme;

 // Use this for initialization
 public void Start () {      
        theme = GetComponent<AudioSource>();
        theme.clip = cosmeticManager.Cosmetics[PlayerPrefs.GetInt("equippedBackground", 0)].audioClip;
        theme.Play();
 }
        
     public void Pause()
     {
         theme.Pause();
     }

     public void UnPause()
     {
         theme.UnPause();
     }
 

 }
