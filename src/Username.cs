/*
 * Shows the saved username in the input field, or a prompt when none is saved, and saves edits in
 * lower case.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Username : MonoBehaviour
{


    private TMP_InputField usernameText;
    
    private void Awake()
    {
        usernameText = GetComponent<TMP_InputField>();
        usernameText.text = PlayerPrefs.GetString("username", "Enter your username");
    }

    public void SwitchedUsername() 
    {
        PlayerPrefs.SetString("username", usernameText.text.ToLower());
    }

}
