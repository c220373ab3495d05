using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMainMenu : MonoBehaviour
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
    /// Build index 0 is taken as the main menu.
    /// </summary>
    public void ToMain()
    {
        SceneManager.LoadScene(0);
    }
}
