using UnityEngine;

/// <summary>
/// Marker for the container of objects in the room; lookups find the first one.
/// </summary>
public class Room : MonoBehaviour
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
