/*
 * Caches the TMP_InputField on this object when SecretCode is called.
 */
using UnityEngine;
using TMPro;

public class SecretSkin : MonoBehaviour
{
    private TMP_InputField inputField;
    public void SecretCode (){
        inputField = GetComponent<TMP_InputField>();

    }
}
