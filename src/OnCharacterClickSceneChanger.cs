using UnityEngine;
using UnityEngine.SceneManagement;

public class OnCharacterClickSceneChanger : MonoBehaviour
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
    /// Clicking this object's collider starts the first level.
    /// </summary>
    private void OnMouseDown()
    {
        SceneManager.LoadScene("Scene1");
    }
}
