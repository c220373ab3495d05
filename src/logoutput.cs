using UnityEngine;

/// <summary>
/// Marker SaverLoader uses to find the log's Text.
/// </summary>
public class logoutput : MonoBehaviour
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
