/*
 * Central run state, reached through Instance. It owns the player's HealthSystem, the score, the
 * playtime Timer and the gameSpeed derived from it, and it drives the time-scale slow motion. When
 * health runs out, the depletion event is forwarded as GameEnded, whose handler updates lifetime
 * stats, grants milestone skins, slows time and stores playtime. startMoney holds the balance from
 * the start of the run.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _gameManager;
    public bool DoubleRGB;
    public HealthSystem HealthSystem { get; private set; } = new HealthSystem(3);
    public float gameSpeed = 2.5f;
    public int wipes = 3;
    public bool tutorial;
    public int jumps;
    public float Timer;
    public bool invicibilityFrame;
    /// <summary>
    /// Finds the object tagged GameManager once and caches it. If there is none, it creates one,
    /// and AddComponent runs its Awake before the reference is cached.
    /// </summary>
    public static GameManager Instance 
    { 
        get
        {
            if (_gameManager == null)
            {
                var taggedGameManager = GameObject.FindGameObjectWithTag("GameManager");
                if (taggedGameManager != null)
                {
                    _gameManager = taggedGameManager.GetComponent<GameManager>();

                }
                else
                {
                    var gameManager = new GameObject("GameManager") { tag = "GameManager" };
                    gameManager.AddComponent(typeof(GameManager));
                    _gameManager = gameManager.GetComponent<GameManager>();
                }
            }
            return _gameManager; 
        }   
    }
    public int Score { get; private set; }
    public WipeManager wipeManager { get; private set; }
    public bool GameOver { get; private set; }
    public event Action ScoreChanged;
    public event Action GameEnded;
    public event Action SpeedChanging;
    public event Action SetTheHighscore;
    public event Action TookDamage;
    public int startMoney { get; private set; }
    private void Awake()
    {
        BackToNormalSpeed();
        HealthSystem.HealthDepleted += HealthDepletedFunction;
        HealthSystem.TookDamage += TookDamageFunction;
        HealthSystem.HealthRegained += HealthRegained;
        GameEnded += OnGameEnded;
        // Captured before any coins are earned, so the death screen can report the difference.
        startMoney = PlayerPrefs.GetInt("money", 0);
        // A play is counted only after three seconds of scaled time.
        Invoke("AddPlays", 3f);
        if (PlayerPrefs.GetInt("hasPlayedTutorial", 0) == 0 && PlayerPrefs.GetInt("controlMethod", 0) == 0)
        {
            PlayerPrefs.SetInt("hasPlayedTutorial", 1);
            tutorial = true;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    private void HealthRegained()
    {
    }
    private void TookDamageFunction()
    {
        TookDamage?.Invoke();
    }
    void AddPlays()
    {
        PlayerPrefs.SetInt("plays", PlayerPrefs.GetInt("plays", 0) + 1);
    }
    private void HealthDepletedFunction()
    {
        GameEnded?.Invoke();
    }
    private void OnGameEnded()
    {
        // Milestone unlocks write the same keys the skin shop reads, Skin followed by
        // AnimationName. The thresholds are 100 deaths, 1000 total jumps, and 200 or 400 points in
        // one run.
        int totalJumps = PlayerPrefs.GetInt("totalJumps", 0) + jumps;
        int totalSkinsOwned = PlayerPrefs.GetInt("totalPurchasedSkin", 0);
        PlayerPrefs.SetInt("totalJumps", totalJumps);
        int deaths = PlayerPrefs.GetInt("deaths", 0);
        deaths++;
        PlayerPrefs.SetInt("deaths", deaths);
        
        if (deaths >= 100)
        {
            if(PlayerPrefs.GetInt("Skinevilrobot", 0)   == 0)
            {
                PlayerPrefs.SetInt("totalPurchasedSkin", ++totalSkinsOwned);
            }
            PlayerPrefs.SetInt("Skinevilrobot", 1);
            if (PlayerPrefs.GetInt("ShowedEvilRobotUnlockScreen", 0) == 2)
            {
                PlayerPrefs.SetInt("ShowedEvilRobotUnlockScreen", 0);
            }
        }
        if (totalJumps >= 1000)
        {
            if (PlayerPrefs.GetInt("Skintiredrobot", 0) == 0)
            {
                PlayerPrefs.SetInt("totalPurchasedSkin", ++totalSkinsOwned);
            }
            PlayerPrefs.SetInt("Skintiredrobot", 1);
            if (PlayerPrefs.GetInt("ShowedTiredRobotUnlockScreen", 0) == 2)
            {
                PlayerPrefs.SetInt("ShowedTiredRobotUnlockScreen", 0);
            }
        }
        tutorial = false;
        // SlowDown starts before GameOver becomes true, and BackToNormalSpeed returns early once
        // it is true, so the end-of-run slowdown is not undone.
        SlowDown();
        GameOver = true;
        if (Score >= 200)
        {
            if (PlayerPrefs.GetInt("Skintrol", 0) == 0)
            {
                PlayerPrefs.SetInt("totalPurchasedSkin", ++totalSkinsOwned);
            }
            PlayerPrefs.SetInt("Skintrol", 1);
            if (PlayerPrefs.GetInt("Showed200PointUnlockScreen", 0) == 2)
            {
                PlayerPrefs.SetInt("Showed200PointUnlockScreen", 0);
            }
        }
        if (Score >= 400)
        {
            if (PlayerPrefs.GetInt("Skincrown", 0) == 0)
            {
                PlayerPrefs.SetInt("totalPurchasedSkin", ++totalSkinsOwned);
            }
            PlayerPrefs.SetInt("Skincrown", 1);
            if (PlayerPrefs.GetInt("Showed400PointUnlockScreen", 0) == 2)
            {
                PlayerPrefs.SetInt("Showed400PointUnlockScreen", 0);
            }
        }
        SaveThePlaytime();
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
    public void SetHighscore()
    {
        // The best score is stored as a float under HighScore. A missing key reads as 0, so any
        // positive first score is saved.
        if(Score> PlayerPrefs.GetFloat("HighScore"))
        {
            PlayerPrefs.SetFloat("HighScore", Score);
            SetTheHighscore?.Invoke();
        }
    }
    public void SaveThePlaytime()
    {
        PlaytimeCounter.SavePlaytime(Timer);
    }
    private void Update()
    {
        // Speed is 1.75 + Timer/15, for example 3.75 at 30 seconds, and it stays at 10 once
        // reached, which happens near 124 seconds.
        if(gameSpeed < 10)
        {
            gameSpeed = 1.75f + Timer / 15f;
        }
        else
        {
            gameSpeed = 10;
        }
        // Timer uses scaled time, so slow motion also slows the speed-up and the saved playtime.
        Timer += Time.deltaTime;
    }
    public void AddScore(int score)
    {
        Score += score;
        ScoreChanged?.Invoke();
        
    }
    public void HitSlowMO()
    {
        // The slowdown starts 0.1 seconds after a hit and the recovery starts 5 seconds after it,
        // each running as its own Invoke chain.
        Invoke("SlowDown", 0.1f);
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        Invoke("BackToNormalSpeed", 5f);
    }
    public void SlowDown()
    {
        InvokeSpeedChanging();
        // Lowers the time scale by 0.001 every 0.01 seconds until it reaches 0.65, about 350 steps
        // from 1, with fixedDeltaTime kept at 0.02 times the scale.
        Time.timeScale -= 0.001f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        if(Time.timeScale > 0.65)
        {
            Invoke("SlowDown", 0.01f);
        }
        else
        {
            Time.timeScale = 0.65f;
        }
    }
    public void BackToNormalSpeed()
    {
        InvokeSpeedChanging();
        if (GameOver)
            return;
        Time.timeScale += 0.001f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        if (Time.timeScale < 1)
        {
            Invoke("BackToNormalSpeed", 0.01f);
        }
        else
        {
            // Snaps to exactly 1 so the accumulated float steps do not leave the scale slightly
            // off.
            Time.timeScale = 1;
        }
    }
    public void InvokeSpeedChanging()
    {
        SpeedChanging?.Invoke();
    }
}
