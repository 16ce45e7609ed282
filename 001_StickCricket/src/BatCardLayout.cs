using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Carries no fields or behaviour; the empty Start and Update bodies do no work each frame.
/// </summary>
public class BatCardLayout : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
