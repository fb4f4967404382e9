/*
 * When GameManager.tutorial is set, runs the tutorial as a chain of delayed Invoke calls. The
 * control buttons are hidden first, then the tilt hint, three texts and a final message appear in
 * turn, and the last step restores the buttons and clears the flag. If the game ends, the hint and
 * text objects are hidden.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{

    [SerializeField]
    private GameObject TiltAnimation;
    [SerializeField]
    private GameObject tutorialText1;
    [SerializeField]
    private GameObject tutorialText2;
    [SerializeField]
    private GameObject tutorialText3;
    [SerializeField]
    private GameObject wipeButton;
    [SerializeField]
    private GameObject jumpButton;
    [SerializeField]
    private GameObject haveFunText;

    [SerializeField]
    private GameObject pauseButton;

    void OnEnable()
    {
        if (GameManager.Instance.tutorial)
        {
            // Timeline after enabling: tilt hint at 1s, first text at 4s, second at 11s, third
            // text and wipe button at 17s, final text with jump and pause at 25s. Invoke delays
            // use scaled time, so slow motion or pausing stretches this schedule.
            Invoke("TiltInstructions", 1);
            wipeButton.SetActive(false);
            jumpButton.SetActive(false);
            pauseButton.SetActive(false);
            GameManager.Instance.GameEnded += OnGameEnded;
            
        }
    }

    private void OnGameEnded()
    {
        TiltAnimation.SetActive(false);
        tutorialText1.SetActive(false);
        tutorialText2.SetActive(false);
        tutorialText3.SetActive(false);
        haveFunText.SetActive(false);
    }

    private void TiltInstructions()
    {
        TiltAnimation.SetActive(true);
        Invoke("CollectGreenBatteries", 3);

    }


    private void CollectGreenBatteries()
    {
        tutorialText1.SetActive(true);
        Invoke("AvoidMeteors", 7);
    }

    private void AvoidMeteors()
    {
        tutorialText2.SetActive(true);
        Invoke("HowToWipe", 6);
    }
    private void HowToWipe()
    {
        tutorialText3.SetActive(true);
        wipeButton.SetActive(true);
        Invoke("HaveFunText", 8);
    }

    private void HaveFunText()
    {
        haveFunText.SetActive(true);
        jumpButton.SetActive(true);
        pauseButton.SetActive(true);
        // Clearing the flag makes a later OnEnable skip the tutorial.
        GameManager.Instance.tutorial = false;
        
    }
}
