using UnityEngine;

public class shownote : MonoBehaviour
{
    [SerializeField] GameObject noteToShow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the note if it is hidden and hides it if it is shown.
    /// </summary>
    public void ToggleNote()
    {
        if (!noteToShow.activeSelf)
        {
            noteToShow.SetActive(true);
        }
        else
        {
            noteToShow.SetActive(false);
        }
    }
}
