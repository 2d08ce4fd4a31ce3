using UnityEngine;

/// <summary>
/// Empty component; it has no behaviour of its own and only marks the object it sits on.
/// </summary>
public class CreditsScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
