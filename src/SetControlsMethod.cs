/*
 * Saves the chosen control scheme in PlayerPrefs and highlights the matching button background,
 * refreshing whenever the menu is enabled.
 */
using UnityEngine;

public class SetControlsMethod : MonoBehaviour
{

    [SerializeField]
    private GameObject buttonBg1, buttonBg2;

    public void ChangeControls(int controls)
    {
        PlayerPrefs.SetInt("controls", controls);
        Color();
    }

    private void Color()
    {
        // A missing key counts as scheme 1; values other than 1 or 2 leave both backgrounds as
        // they are.
        if(PlayerPrefs.GetInt("controls", 1) == 1)
        {
            buttonBg1.SetActive(true);
            buttonBg2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("controls", 1) == 2)
        {
            buttonBg2.SetActive(true);
            buttonBg1.SetActive(false);
        }
    }

    void OnEnable()
    {
        Color();
    }


}
