/*
 * Tracks the player's lives and checkpoints. Trigger callbacks set flags, and Update acts on them
 * in the next frame. Three pig objects serve as lives. Losing the last one, or touching the wolf,
 * sets gameover, and Update answers by restoring player, wolf, pigs and houses from the saved
 * start positions, while a separate timer tints the sprite during takeDamage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LifeBar : MonoBehaviour
{
    public GameObject pig1;
    public GameObject pig2;
    public GameObject pig3;
    public GameObject Wolf;

    public Rigidbody2D rb2;
    public GameObject house1;
    public GameObject house2;
    public GameObject house3;

    public MovementScript move;

    public bool gameover;

    Vector3 startPos;
    int deaths=0;
    public Vector3 startWolfPos;

    /// <summary>
    /// Given as 0–255 components and divided by 255 before use.
    /// </summary>
    public Vector3 hitColorIni;
    public Vector3 hitColorPost;
    private Vector3 curColor;
    private Color hitColor;
    public float hitDur = 0.25f;
    private SpriteRenderer sp;
    public bool takeDamage =false;
    public bool hitMaxed =false;
    public bool hitFin =false;
    /// <summary>
    /// Rises to hitDur/2, then counts back down to zero, driving the tint.
    /// </summary>
    private float timer =0f;
    // Start is called before the first frame update


    void Start()
    {
        rb2 = GetComponent<Rigidbody2D>();
        startPos = this.gameObject.transform.position;
        // Captured here so that a reset before any house checkpoint returns the wolf to its scene
        // position.
        startWolfPos = Wolf.transform.position;
        sp = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(takeDamage == true)
        {
            // Ramps up for half of hitDur, then hitMaxed turns it around; with hitDur 0.25 the
            // peak comes at timer 0.125.
            if(timer <= hitDur/2f && hitMaxed == false)
            {
                timer += Time.deltaTime;
            }
            else
            {
                hitMaxed = true;
                timer -= Time.deltaTime;
            }
            if(timer <= 0f && hitMaxed == true)
            { 
                hitFin = true;
            }


                // The factor is timer/(hitDur/2), so timer 0.0625 gives 0.5, halfway from
                // hitColorIni to hitColorPost.
                curColor = Vector3.Lerp(hitColorIni, hitColorPost, timer*(1/(hitDur/2f)));
                hitColor.r = curColor.x / 255;
                hitColor.g = curColor.y / 255;
                hitColor.b = curColor.z / 255;
                hitColor.a = 1f;
            // Clearing every flag and the timer lets the next obstacle hit start a fresh flash;
            // the wolf trigger can set hitFin to end it early.
            if (hitFin == true)
            {
                hitColor = Color.white;
                timer = 0f;
                takeDamage = false;
                hitMaxed = false;
                hitFin = false;
            }
            
            sp.color = hitColor;
        }
        if (gameover == true)
        {
            // Multiplying by zero stops the player so no momentum carries into the restored
            // position.
            rb2.velocity = rb2.velocity.normalized*0;
                this.gameObject.transform.position = startPos;
            Wolf.transform.position = startWolfPos;
                pig1.SetActive(true);
                pig2.SetActive(true);

                pig3.SetActive(true);
                gameover = false;
                

                house1.SetActive(true);
                house2.SetActive(true);
                house3.SetActive(true);
        }
        // Forces full opacity whatever alpha the tint produced.
        sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, 1f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // These are independent ifs, so one obstacle contact both starts the flash and removes a
        // pig below.
        if(other.gameObject.CompareTag("Obstacles")){
            takeDamage = true;
        }
        if (other.gameObject.CompareTag("Wolf"))
        {
            gameover = true;
        }

        if (other.gameObject.CompareTag("FinalHouse"))
        {
            SceneManager.LoadScene("LevelSelect");
        }

        if (other.gameObject.CompareTag("Wolf") && takeDamage)
        {
                hitFin =true;
        }

        if (other.gameObject.CompareTag("House"))
        {
            pig1.SetActive(true);
            pig2.SetActive(true);

            pig3.SetActive(true);
        }
        // Pigs go in order pig1, pig2, pig3; the third hit ends the game and counts a death.
        if (other.gameObject.CompareTag("Obstacles") && pig1.activeSelf)
        {
            pig1.SetActive(false);
            print("obstacles working");

        }
        else if(other.gameObject.CompareTag("Obstacles") && pig1.activeSelf == false &&pig2.activeSelf)
        {
            pig2.SetActive(false);
            print("obstacles working");


        }

        else if (other.gameObject.CompareTag("Obstacles") && pig2.activeSelf == false && pig3.activeSelf)
        {
            pig3.SetActive(false);
            gameover = true;
            deaths++;
            print(deaths);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("House"))
        {
            other.gameObject.SetActive(false);
            startPos = this.gameObject.transform.position;
            // The wolf restarts 14 units left of where the player left the house, keeping its
            // current height and depth.
            startWolfPos = new Vector3(((this.gameObject.transform.position.x) - 14), Wolf.transform.position.y, Wolf.transform.position.z);
        }
    }
}
