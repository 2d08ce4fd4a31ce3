// The example host: does the Unity player's part for the scripts in src/. It builds one world holding an object
// of each kind the game's scenes hold, sets their inspector fields, sends Start, then runs one frame per line of
// standard input and prints the world's state after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Example
{
    /// <summary>
    /// Every object the host made, in creation order. Start, Update and the physics step visit them
    /// in this order, and Find returns the first match by name.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Set by the Application.quitting handler. Main checks it only after printing, so the frame
    /// that quits still shows its state.
    /// </summary>
    public bool quit;

    public static void Main()
    {
        Example example = new Example();
        string line;
        while (!example.quit && (line = Console.ReadLine()) != null)
        {
            example.Frame(line);
            Console.WriteLine(example.State());
        }
    }

    public Example()
    {
        // Fixed frame length that gravity, the host's movement and the stub's AddForce all scale
        // by.
        Time.deltaTime = 0.02f;
        SceneManager.LoadScene("Menu");
        // The event is static, so each Example built subscribes, and one Quit sets quit on all of
        // them.
        Application.quitting += () => quit = true;

        GameObject pig = Add("Pig", "Untagged", 0, 0);
        pig.AddComponent<Rigidbody2D>();
        pig.AddComponent<SpriteRenderer>();
        MovementScript move = pig.AddComponent<MovementScript>();
        move.scaler = 5;
        move.JumpStrength = 8;
        // With gravity scale 0, the host's physics step never changes the wolf's height.
        GameObject wolf = Add("Wolf", "Wolf", -14, 0.75f);
        wolf.AddComponent<Rigidbody2D>().gravityScale = 0;
        WolfMovement chase = wolf.AddComponent<WolfMovement>();
        chase.pig = pig;
        chase.wolfSpeed = 5;
        // Sits on the pig itself, so messages sent to Pig reach both this and MovementScript.
        LifeBar life = pig.AddComponent<LifeBar>();
        life.move = move;
        life.Wolf = wolf;
        life.pig1 = Add("PigIcon1", "Untagged", 0, 0);
        life.pig2 = Add("PigIcon2", "Untagged", 0, 0);
        life.pig3 = Add("PigIcon3", "Untagged", 0, 0);
        life.house1 = Add("House1", "House", 20, 0);
        life.house2 = Add("House2", "House", 40, 0);
        life.house3 = Add("House3", "House", 60, 0);
        life.hitColorIni = new Vector3(255, 255, 255);
        life.hitColorPost = new Vector3(255, 0, 0);
        Add("Obstacle", "Obstacles", 10, 0);
        Add("FinalHouse", "FinalHouse", 80, 0);
        Add("Ground", "Untagged", 0, 0);

        Add("StartButton", "Untagged", 0, 0).AddComponent<ButtonsScript>().sceneToChangeTo = "LevelSelect";
        Add("CreditsButton", "Untagged", 0, 0).AddComponent<ButtonsScript>().sceneToChangeTo = "Credits";
        Add("QuitButton", "Untagged", 0, 0).AddComponent<ButtonsScript>();
        Add("ExitButton", "Untagged", 0, 0).AddComponent<ExitButtonScript>();
        Add("Character", "Untagged", 0, 0).AddComponent<OnCharacterClickSceneChanger>();
        GameObject cheetoes = Add("Cheetoes", "Untagged", 0, 0);
        cheetoes.AddComponent<SpriteRenderer>().enabled = false;
        cheetoes.AddComponent<Cheetoes>();
        Add("Credits", "Untagged", 0, 0).AddComponent<CreditsScript>();
        Add("Hotkeys", "Untagged", 0, 0).AddComponent<ScriptChangingScript>();

        // Start goes out only once every object exists and every field is set, so a Start can read
        // the other objects' fields.
        foreach (GameObject obj in objects)
        {
            obj.SendMessage("Start");
        }
    }

    /// <summary>
    /// Each object gets a Collider2D so that Frame can pass it as the other collider of a message.
    /// </summary>
    GameObject Add(string name, string tag, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, 0);
        obj.AddComponent<Collider2D>();
        objects.Add(obj);
        return obj;
    }

    public GameObject Find(string name)
    {
        return objects.Find(obj => obj.name == name);
    }

    /// <summary>
    /// One frame: a word naming a KeyCode presses that key; Object.Method or Object.Method:Other sends that
    /// message, with Other's collider. Then Update on every active object, then the physics step.
    /// </summary>
    public void Frame(string line)
    {
        // A key counts as pressed only in the frame whose line names it, not while it is held.
        Input.pressed.Clear();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Pig.OnTriggerEnter2D:Obstacle gives Pig, OnTriggerEnter2D and Obstacle, while Space
            // stays one part.
            string[] parts = word.Split('.', ':');
            GameObject target = Find(parts[0]);
            Collider2D other = parts.Length > 2 ? Find(parts[2])?.GetComponent<Collider2D>() : null;
            // TryParse also accepts numbers, so IsDefined turns a word like 9 away from the key
            // branch. A key name wins over an object of the same name.
            if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
            {
                Input.pressed.Add(key);
            }
            else if (parts.Length > 1 && target != null && (parts.Length == 2 || other != null))
            {
                // Two parts send a null argument. Three parts need the named object to exist, or
                // the word is reported as unknown.
                target.SendMessage(parts[1], other);
            }
            else
            {
                Console.WriteLine("unknown: " + word);
            }
        }
        // Update runs after all the line's words, so it sees this frame's keys and messages.
        // Inactive objects are skipped.
        foreach (GameObject obj in objects.Where(obj => obj.activeSelf))
        {
            obj.SendMessage("Update");
        }

        Collider2D ground = Find("Ground").GetComponent<Collider2D>();
        foreach (GameObject obj in objects)
        {
            Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
            if (body == null || !obj.activeSelf)
            {
                continue;
            }
            // Records whether the body began this step on the ground, to tell a take-off from
            // staying airborne.
            bool resting = obj.transform.position.y <= 0;
            // For the pig, 9.81 × 1 × 0.02 takes 0.1962 off the vertical speed each frame.
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            obj.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            // The ground is at y = 0. The body is held there, downward speed is dropped but upward
            // speed kept, and OnTriggerStay2D is sent on every grounded frame.
            if (obj.transform.position.y <= 0)
            {
                obj.transform.position.y = 0;
                body.velocity.y = Math.Max(body.velocity.y, 0);
                obj.SendMessage("OnTriggerStay2D", ground);
            }
            else if (resting)
            {
                // Sent once, on the frame when a body that began on the ground ends above it.
                obj.SendMessage("OnTriggerExit2D", ground);
            }
        }
    }

    public string State()
    {
        // Positions print with two decimals. Icons counts the active PigIcon objects, and
        // GetComponent<Renderer> finds the SpriteRenderer.
        return SceneManager.GetActiveScene().name
            + " pig " + Find("Pig").transform.position
            + " wolf " + Find("Wolf").transform.position
            + " icons " + objects.Count(obj => obj.name.StartsWith("PigIcon") && obj.activeSelf)
            + " houses " + objects.Count(obj => obj.CompareTag("House") && obj.activeSelf)
            + " color " + Find("Pig").GetComponent<SpriteRenderer>().color
            + " cheetoes " + Find("Cheetoes").GetComponent<Renderer>().enabled;
    }
}
