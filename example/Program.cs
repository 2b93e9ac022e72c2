// The engine's and a player's part, not the game's: loads the scenes, runs frames, moves the pointer,
// presses the buttons' public handlers and delivers the contacts that physics would give.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The optional first argument is how many frames the pointer stays down for each jump. It
    /// defaults to 20. A value that is not a number makes int.Parse throw before any scene loads.
    /// </summary>
    public static void Main(string[] args)
    {
        int held = args.Length > 0 ? int.Parse(args[0]) : 20;
        Scenes.Register();
        // Screen point (540, 960) is the middle of the stub camera's 1080 by 1920 screen, so
        // ScreenToWorldPoint lands on the camera's own x and y: (540 / 1080 - 0.5) * 2 * 5 *
        // aspect = 0.
        Input.mousePosition = new Vector3(540, 960, 0);
        SceneManager.LoadScene("MainMenu");
        // On the first frame each active behaviour gets its Start, then Update; the later frames
        // give more Updates before any label is read.
        Run(3);
        Say("Mode " + Label("Mode") + ", cherries " + Label("Cherries") + ", hero panel " + Shown("HeroPanel") + ", rating panel " + Shown("RatingPanel"));

        // The public handler is called directly, in place of a click on the button.
        Find<AllButtonsScript>("Buttons").playgame();
        Run(3);
        Say("Manual " + Shown("Manual") + ", score " + Label("Score") + ", cherries " + Label("Cherries"));
        Hold(1);
        Run(15);
        Say("Manual " + Shown("Manual") + ", camera at x " + GameObject.Find("Main Camera").transform.position.x);

        GameObject player = GameObject.Find("Player");
        Hold(held);
        // totalForce adds up AddForce calls, and no physics step spends it, so this reads what the
        // press and release added.
        Vector2 force = player.GetComponent<Rigidbody2D>().totalForce;
        Say("Jump after " + held + " frames held: force (" + force.x.ToString("0.0") + ", " + force.y.ToString("0.0")
            + "), clip " + player.GetComponent<Animator>().state);
        // Results follow creation order, so index 0 is the starting Platform, which is built
        // before the spawner. Index 1 is the next active platform made after it. Prefabs are left
        // out because they are destroyed. Fewer than two makes this throw.
        GameObject next = UnityEngine.Object.FindObjectsOfType<OnPlatformHit>()[1].gameObject;
        // Child 0 is the ScoreTrigger, the first child Bar builds, and Copy keeps that child order
        // in clones.
        Touch(next.transform.GetChild(0).gameObject, player);
        Land(player, next);
        Run(3);
        Say("Landed: score " + Label("Score") + ", clip " + player.GetComponent<Animator>().state + ", platforms " + UnityEngine.Object.FindObjectsOfType<OnPlatformHit>().Length);
        Run(10);
        // Child 1 is the platform's StopCam marker, delivered to the camera's CamStop sensor.
        Touch(GameObject.Find("CamStop"), next.transform.GetChild(1).gameObject);
        Say("Camera stopped at x " + GameObject.Find("Main Camera").transform.position.x);

        Hold(held);
        Touch(GameObject.Find("KillZone"), player);
        Run(15);
        Say("Game over " + Shown("GameOver") + ": score " + Label("FinalScore") + ", best " + Label("Best") + ", new best " + Shown("NewBest"));

        Find<AllButtonsScript>("Buttons").goHome();
        Run(1);
        Say("Home, mode " + Label("Mode") + ", cherries " + Label("Cherries"));
    }

    /// <summary>
    /// Each frame advances game time by 0.02 seconds times Time.timeScale, so 50 frames make one
    /// scaled second.
    /// </summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    // Holds the pointer where it is for the given frames, then lifts it for one frame.
    public static void Hold(int frames)
    {
        Input.held = true;
        Run(frames);
        Input.held = false;
        // This released frame makes GetMouseButtonUp true once, as Input.Next sees held false
        // right after a held frame.
        Run(1);
    }

    // What physics reports when a trigger meets another collider.
    public static void Touch(GameObject trigger, GameObject other)
    {
        trigger.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    // A collision reaches both bodies.
    public static void Land(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
        b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
    }

    public static T Find<T>(string name) where T : Component
    {
        // Throws NullReferenceException when no object has that name. Hidden objects are found
        // too, so Shown can report them.
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Label(string name)
    {
        return Find<Text>(name).text;
    }

    public static string Shown(string name)
    {
        // activeSelf reads only the object's own flag, so a child of a hidden parent can still
        // read as shown.
        return GameObject.Find(name).activeSelf ? "shown" : "hidden";
    }

    static void Say(string line)
    {
        Console.WriteLine(SceneManager.GetActiveScene().name + ": " + line);
    }
}
