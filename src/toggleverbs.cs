using UnityEngine;

public class toggleverbs : MonoBehaviour
{
    [SerializeField] GameObject vlist;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows or hides the list of verbs.
    /// </summary>
    public void verbs()
    {
        if (!vlist.activeSelf)
        {
            vlist.SetActive(true);
        }
        else
        {
            vlist.SetActive(false);
        }
    }
}
