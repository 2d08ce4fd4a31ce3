using UnityEngine;

public class ExitButtonScript : MonoBehaviour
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
    /// Private and uncalled here, so it runs only if invoked by name, for example through a UI
    /// event or SendMessage.
    /// </summary>
    void ExitScript()
    {
        Application.Quit();
    }
}
