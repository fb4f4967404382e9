/*
 * Passes the given address to Application.OpenURL.
 */
using UnityEngine;

public class LinkUrl : MonoBehaviour
{
    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
}
