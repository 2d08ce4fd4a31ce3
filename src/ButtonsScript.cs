using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsScript : MonoBehaviour
{
    /// <summary>
    /// Must match a scene name in the build settings, or LoadScene fails at runtime.
    /// </summary>
    public string sceneToChangeTo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StartButton()
    {

    }
    public void CreditsButton()
    {
        
    }
    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Wired to a button so one script serves every menu entry; the target is set per instance in
    /// the inspector.
    /// </summary>
    public void ChangeScene()
    {
        SceneManager.LoadScene(sceneToChangeTo);
    }
}
