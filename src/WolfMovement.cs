using UnityEngine;

public class WolfMovement : MonoBehaviour
{
    public GameObject pig;
    public Rigidbody2D rb2;
    public float wolfSpeed;
    float previousX;
    float previousZ;
    public bool still;
    // Start is called before the first frame update
    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();
        previousX = this.gameObject.transform.position.x;
        previousZ = this.gameObject.transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        
        if(still == false)
        {
            // Keeps the wolf 0.75 above the pig so it tracks jumps and drops.
            this.gameObject.transform.position = new Vector3(this.transform.position.x, pig.transform.position.y + 0.75f, this.transform.position.z);
            rb2.AddForce(this.transform.right * wolfSpeed);
            // Caps physics speed at wolfSpeed after the push.
            if (rb2.velocity.magnitude > wolfSpeed)
            {
                rb2.velocity = rb2.velocity.normalized * wolfSpeed;
            }
            // Once level with the pig it snaps onto it, so the trigger catches the pig; otherwise
            // it also steps 12.5 units right a second, on top of the physics movement.
            if (this.gameObject.transform.position.x >= pig.transform.position.x)
            {
                this.gameObject.transform.position = new Vector3(pig.transform.position.x, pig.transform.position.y +1, 0);
            }
            else
            {
                this.gameObject.transform.position += new Vector3(12.5f * Time.deltaTime, 0, 0);
            }
        }

    }

}
