/*
 * Shows the remaining wipe count every frame and clears the text after game over.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class WipesText : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;

    private void Awake()
    {
        // Replaces any serialized reference with the TextMeshProUGUI on this object.
        text = GetComponent<TextMeshProUGUI>();
    }
    void Update()
    {
        if(!GameManager.Instance.GameOver)
        {
            text.text = "Wipes: " + GameManager.Instance.wipes.ToString();
        }
        else
        {
            text.text = "";
        }
        
    }
}
