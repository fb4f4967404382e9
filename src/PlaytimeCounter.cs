/*
 * Adds the seconds of a run to the lifetime playtime that the statistics screen shows.
 */
using UnityEngine;

public static class PlaytimeCounter
{
    public static void SavePlaytime(float seconds)
    {
        PlayerPrefs.SetFloat("playtime", PlayerPrefs.GetFloat("playtime", 0) + seconds);
    }
}
