using UnityEngine;
using UnityEngine.SceneManagement;

public class amainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Play() 
        {
        // The scene name must be listed in the build settings to load.
        SceneManager.LoadScene("SampleScene");
        }
    public void Quit()
        {
        // Has no effect when running inside the editor.
        Application.Quit();
        }
}
