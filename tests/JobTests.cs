/*
 * Drives the game scripts through the example host and checks positions, velocities, active flags,
 * colour and the active scene. xUnit builds a new class instance for each test, so each test
 * starts from a fresh Example world. Run repeats a line over several frames, and Printed captures
 * what one frame writes to the console. Each Example constructor resets the frame time and the
 * scene. Quit handlers pile up on the static event across all worlds built.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's input, time and scene are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly Example world = new Example();

    void Run(string line, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            world.Frame(line);
        }
    }

    /// <summary>
    /// Swaps Console.Out for one frame and puts it back, returning everything that frame printed,
    /// including the host's unknown-word lines.
    /// </summary>
    string Printed(string line)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        world.Frame(line);
        Console.SetOut(console);
        return printed.ToString();
    }

    /// <summary>
    /// Reads the static scene manager, so it shows the last scene loaded by any world.
    /// </summary>
    string Scene => SceneManager.GetActiveScene().name;
    Vector3 Pig => world.Find("Pig").transform.position;
    Vector3 Wolf => world.Find("Wolf").transform.position;
    Rigidbody2D PigBody => world.Find("Pig").GetComponent<Rigidbody2D>();
    Color PigColor => world.Find("Pig").GetComponent<SpriteRenderer>().color;

    bool[] Active(params string[] names)
    {
        return Array.ConvertAll(names, name => world.Find(name).activeSelf);
    }

    [Fact]
    public void MenuEntryLoadsItsScene()
    {
        world.Frame("StartButton.ChangeScene");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void QuitAndExitScriptQuit()
    {
        world.Frame("QuitButton.Quit");
        Assert.True(world.quit);
        Example exit = new Example();
        exit.Frame("ExitButton.ExitScript");
        Assert.True(exit.quit);
    }

    [Fact]
    public void ClickingTheCharacterStartsScene1()
    {
        world.Frame("Character.OnMouseDown");
        Assert.Equal("Scene1", Scene);
    }

    [Fact]
    public void CheetoesShowsOnlyWhileHovered()
    {
        Renderer renderer = world.Find("Cheetoes").GetComponent<Renderer>();
        world.Frame("Cheetoes.OnMouseOver");
        Assert.True(renderer.enabled);
        world.Frame("Cheetoes.OnMouseExit");
        Assert.False(renderer.enabled);
    }

    [Fact]
    public void HotkeysLoadTheirScenes()
    {
        world.Frame("C");
        Assert.Equal("Credits", Scene);
        world.Frame("K");
        Assert.Equal("KoolAidWolf", Scene);
        world.Frame("M");
        Assert.Equal("KillMe", Scene);
    }

    [Fact]
    public void PigRunsJumpsOnlyWhenGroundedAndLands()
    {
        // The pig starts at y 0, so this frame already clamps it and sends its first
        // OnTriggerStay2D with Ground.
        world.Frame("");
        world.Frame("RightArrow Space");
        Assert.Equal(5, PigBody.velocity.x);
        // The jump's 8 less one frame of gravity: 8 − 0.1962 = 7.8038.
        float risen = 8 - 9.81f * 0.02f;
        Assert.Equal(risen, PigBody.velocity.y, 4);
        // That frame's output starts with the velocity left by the jump. A second Space in the air
        // then only loses gravity, and x falls back to 0 with no arrow key.
        Assert.StartsWith(risen.ToString(), Printed("Space"));
        Assert.Equal(risen - 9.81f * 0.02f, PigBody.velocity.y, 4);
        Assert.Equal(0, PigBody.velocity.x);

        // 100 frames is 2 s, longer than the roughly 1.6 s the pig needs to come back down from a
        // 7.8 upward speed.
        Run("", 100);
        Assert.Equal(0, Pig.y);
        world.Frame("Space");
        Assert.Equal(risen, PigBody.velocity.y, 4);
        world.Frame("Escape");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void WolfStepsRightSnapsOntoThePigAndStaysWhenStill()
    {
        world.Frame("");
        // The start, plus a 0.25 step, plus the host moving a velocity of 5 × 0.02 = 0.1 over one
        // 0.02 frame, which adds 0.002.
        Assert.Equal(new Vector3(-14 + 0.25f + 5 * 0.02f * 0.02f, 0.75f, 0), Wolf);
        Run("", 60);
        Assert.Equal(5, world.Find("Wolf").GetComponent<Rigidbody2D>().velocity.magnitude, 4);
        // The wolf sits on the pig, one unit above, then is carried one host step of 5 × 0.02 =
        // 0.1 further right.
        Assert.Equal(Pig.x + 5 * 0.02f, Wolf.x, 4);
        Assert.Equal(Pig.y + 1, Wolf.y);

        // Even when held still, the host keeps moving the wolf by its velocity, 0.1 in x per
        // frame, while y stays put.
        world.Find("Wolf").GetComponent<WolfMovement>().still = true;
        Vector3 held = Wolf;
        world.Frame("");
        Assert.Equal(held.x + 5 * 0.02f, Wolf.x, 4);
        Assert.Equal(held.y, Wolf.y);

        Example faster = new Example();
        // Set after the constructor, which writes 0.02. The value is static, so it also holds for
        // any later world.
        Time.deltaTime = 0.01f;
        faster.Frame("");
        faster.Frame("");
        Assert.Equal(-14 + 0.25f, faster.Find("Wolf").transform.position.x, 2);
    }

    [Fact]
    public void ObstaclesTakeIconsInOrderAndTheThirdRespawns()
    {
        world.Frame("Pig.OnTriggerEnter2D:Obstacle");
        Assert.Equal(new[] { false, true, true }, Active("PigIcon1", "PigIcon2", "PigIcon3"));
        world.Frame("Pig.OnTriggerEnter2D:Obstacle");
        Assert.Equal(new[] { false, false, true }, Active("PigIcon1", "PigIcon2", "PigIcon3"));
        world.Frame("Pig.OnTriggerExit2D:House1");
        Run("RightArrow", 10);
        // The third hit prints a line starting with 1, puts the pig back at the origin and
        // reactivates every icon and house.
        Assert.StartsWith("1\n", Printed("Pig.OnTriggerEnter2D:Obstacle"));
        Assert.Equal(new Vector3(0, 0, 0), Pig);
        Assert.Equal(new[] { true, true, true, true, true, true }, Active("PigIcon1", "PigIcon2", "PigIcon3", "House1", "House2", "House3"));
    }

    [Fact]
    public void HousesRefillMoveTheRespawnPointAndTheWolfCatchRespawns()
    {
        world.Frame("Pig.OnTriggerEnter2D:Obstacle");
        world.Frame("Pig.OnTriggerEnter2D:House1");
        Assert.Equal(new[] { true, true, true }, Active("PigIcon1", "PigIcon2", "PigIcon3"));
        Run("RightArrow", 10);
        world.Frame("Pig.OnTriggerExit2D:House1");
        Assert.False(world.Find("House1").activeSelf);
        Run("RightArrow", 10);

        world.Frame("RightArrow Space Pig.OnTriggerEnter2D:Wolf");
        Assert.Equal(new Vector3(1, 0, 0), Pig);
        // The bounds are -12.75 to -12.65: -13, a unit right of the wolf's start, plus the 0.25
        // step and at most 0.1 of host movement.
        Assert.InRange(Wolf.x, -13f + 0.25f, -13f + 0.25f + 0.1f);
        Assert.True(world.Find("House1").activeSelf);
        world.Frame("Pig.OnTriggerEnter2D:FinalHouse");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void HitFlashTintsTowardsHitColorPostAndEndsWhite()
    {
        world.Frame("Pig.OnTriggerEnter2D:Obstacle");
        // One frame after the hit, green and blue are down to 0.84. Six more frames reach full
        // red, and seven after that return to white.
        Assert.Equal("RGBA(1.000, 0.840, 0.840, 1.000)", PigColor.ToString());
        Run("", 6);
        Assert.Equal(new Color(1, 0, 0, 1), PigColor);
        Run("", 7);
        Assert.Equal(Color.white, PigColor);

        world.Frame("Pig.OnTriggerEnter2D:Obstacle");
        Assert.NotEqual(Color.white, PigColor);
        // A wolf catch during a flash resets the tint to white at once.
        world.Frame("Pig.OnTriggerEnter2D:Wolf");
        Assert.Equal(Color.white, PigColor);
    }
}
