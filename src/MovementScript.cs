/*
 * Drives the player each frame: the Horizontal axis times scaler sets horizontal velocity,
 * vertical velocity carries over unless a jump replaces it, and Escape loads LevelSelect. Grounded
 * comes only from trigger contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MovementScript : MonoBehaviour
{
    public GameObject viewCam;
    public float scaler;
    public float JumpStrength;
    public float SlideStrength;
    public bool Moving;
    public bool Grounded;
    public bool TakeDamage;
    Rigidbody2D rb2;
    SpriteRenderer sr;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        print(rb2.velocity.y);
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("LevelSelect");
        }



        // Carrying over the current y velocity lets gravity and earlier jumps continue between
        // frames.
        Vector2 nextvelocity = new Vector2(Input.GetAxis("Horizontal") * scaler,rb2.velocity.y);

        if (Input.GetButtonDown("Jump") && Grounded == true)
        {
            nextvelocity.y = JumpStrength;
        }
        // Both checks assign the same JumpStrength, so if both fire in one frame the jump is still
        // the same height.
        if (Input.GetKeyDown(KeyCode.Space) && Grounded == true)
        {
            nextvelocity.y = JumpStrength;
        }

            rb2.velocity = nextvelocity;
    }

    /// <summary>
    /// Any trigger overlap counts as ground, not just floor objects, and leaving any trigger clears
    /// it.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        Grounded = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Obstacles"))
        {
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        Grounded = false;

    }
}
