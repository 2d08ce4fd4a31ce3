using UnityEngine;

public class Cheetoes : MonoBehaviour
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
    /// Shows the sprite only while the cursor hovers; needs a collider for the mouse events to
    /// fire.
    /// </summary>
    private void OnMouseOver()
    {
        gameObject.GetComponent<Renderer>().enabled = true;
    }
    private void OnMouseExit()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }
}
