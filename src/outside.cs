using UnityEngine;

/// <summary>
/// Marker for the container that holds objects moved out of the room.
/// </summary>
public class outside : MonoBehaviour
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
