using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scene by build index.
/// </summary>
public class GoToCaretaker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads build index 1.
    /// </summary>
    public void ToCaretaker()
    {
        SceneManager.LoadScene(1);
    }
}
