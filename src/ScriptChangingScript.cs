using UnityEngine;
using UnityEngine.SceneManagement;

public class ScriptChangingScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Debug hotkeys that jump straight to the named scenes; the names must exist in the build
        // settings.
        if (Input.GetKeyDown(KeyCode.C))
        {
            SceneManager.LoadScene("Credits");
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            SceneManager.LoadScene("KoolAidWolf");
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            SceneManager.LoadScene("KillMe");
        }
    }
}
