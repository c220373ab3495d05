using UnityEngine;

/// <summary>
/// Opens or closes the load list, and always closes the save list first so only one is open.
/// </summary>
public class toggleload : MonoBehaviour
{
    [SerializeField] public GameObject loadobject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void toggleloadlist()
    {
        if (FindAnyObjectByType<togglesave>().saveobject.activeSelf)
        {
            FindAnyObjectByType<togglesave>().saveobject.SetActive(false);
        }
        if (loadobject.activeSelf)
        {
            loadobject.SetActive(false);
            return;
        }
        else
        {
            loadobject.SetActive(true);
        }
        
    }
}
