/*
 * Runs a timed effect. It swaps the sound manager's music, cycles the global volume's hue, sets
 * DoubleRGB, raises gameSpeed every physics step and drops coins. After 10 seconds it waits for
 * the hue to return near 0, then restores the music, clears DoubleRGB and destroys itself.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class RGBEffect : MonoBehaviour
{

    [SerializeField] private GameObject coins;
    [SerializeField] private AudioClip song;
    private AudioClip originalSong;
    private AudioSource normalMusic;
    private VolumeProfile profile;
    private ColorAdjustments ColorAdjustment;

    private bool BackToNormal = false;
    // Start is called before the first frame update
    void Start()
    {
        normalMusic = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>();
        originalSong = normalMusic.clip;
        normalMusic.clip = song;
        normalMusic.Play();
        Volume volume = GameObject.Find("Global Volume").GetComponent<Volume>();
        volume.profile.TryGet(out ColorAdjustment);
        AddHue();
        GameManager.Instance.DoubleRGB = true;
        Invoke("GoBackToNormal", 10);
        Invoke("SpawnCoins", 1);
    }

    public void SpawnCoins()
    {
        // Coins keep falling only while an object tagged RGBEffect exists, at a random x between
        // -5 and 5 and a height of 5.
        if (GameObject.FindGameObjectWithTag("RGBEffect"))
        {
            float x = Random.Range(-5f, 5f);
            Vector3 pos = new Vector3(x, 5f);
            Instantiate(coins, pos, Quaternion.identity);
        }
        else
            return;
        Invoke("SpawnCoins", 1.5f);
    }

    private void FixedUpdate()
    {
        // At the default 0.02-second step, this adds about 0.5 to gameSpeed per second.
        GameManager.Instance.gameSpeed += 0.01f;
    }

    private void AddHue()
    {

        // Steps of 0.5 from 0 land exactly on 180, where the hue wraps to -180.
        if (ColorAdjustment.hueShift.value == 180)
        {
            ColorAdjustment.hueShift.value = -180;
        }

        ColorAdjustment.hueShift.value += .5f;
        Invoke("AddHue", 0.001f);

        // After the 10-second mark, a hue within 10 of 0 is snapped to 0 so GoBackToNormal can
        // finish.
        if (BackToNormal && (ColorAdjustment.hueShift.value >= -10 && ColorAdjustment.hueShift.value <= 10))
        {
            ColorAdjustment.hueShift.value = 0f;
            GoBackToNormal();
        }

    }

    private void GoBackToNormal()
    {
        BackToNormal = true;
        if (ColorAdjustment.hueShift.value == 0)
        {
            normalMusic.clip = originalSong;
            normalMusic.Play();
            GameManager.Instance.DoubleRGB = false;
            Destroy(gameObject);
        }

    }
}
