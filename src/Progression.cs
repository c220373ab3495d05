using UnityEngine;

/// <summary>
/// Empty marker component with no behaviour.
/// </summary>
public class Progression : MonoBehaviour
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
