/*
 * Holds the game at half speed every frame, with the physics step halved to match.
 */
using UnityEngine;

public class PermSlowMo : MonoBehaviour
{
    private void Update()
    {
        //Time Mode
        Time.timeScale = .5f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
