/*
 * Component whose Start and Update methods are empty, so it has no behavior.
 */
using UnityEngine;

public class GraphicsSlider : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }
}
