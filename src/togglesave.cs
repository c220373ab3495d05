/*
 * Shows or hides the save-slot panel and hides the load-slot panel first, so this button never
 * leaves both panels open.
 */
using UnityEngine;

public class togglesave : MonoBehaviour
{
    [SerializeField] public GameObject saveobject;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void togglesavelist()
    {
        // Looks up the toggleload in the scene to reach the load panel.
        if (FindAnyObjectByType<toggleload>().loadobject.activeSelf)
        {
            FindAnyObjectByType<toggleload>().loadobject.SetActive(false);
        }
        if (saveobject.activeSelf)
        {
            saveobject.SetActive(false);
            return;
        }
        else
        {
            saveobject.SetActive(true);
        }
        
    }
}
