/*
 * Runs the game as a console loop. Register puts a menu scene and a sample scene into
 * Engine.scenes, and Main loads the menu, makes one frame from each input line through Frame and
 * prints the dog's state. While a menu object exists, Frame hands it "play" or "quit"; otherwise
 * w, a, s and d set the axes and a space presses Space.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Stand-in for the Unity player and the scene files: a frame a line of input.
public static class Program
{
    public static void Register()
    {
        // Matches the 0.25-second step that Frame passes, so RunFrame's accumulator reaches the
        // fixed step exactly once per frame and each input line gives one FixedUpdate.
        Time.fixedDeltaTime = 0.25f;
        Engine.scenes["MainMenu"] = () => new GameObject("Menu").AddComponent<amainMenu>();
        Engine.scenes["SampleScene"] = SampleScene;
    }

    static void SampleScene()
    {
        GameObject dog = new GameObject("Dog"), paws = new GameObject("Paws"), spot = new GameObject("Spot") { tag = "found" };
        Movement movement = dog.AddComponent<Movement>();
        movement.speed = 4;
        movement.paws = paws.transform;
        dog.AddComponent<Rigidbody2D>();
        dog.AddComponent<Animator>();
        // The spot's collider keeps the default radius of 0.5, so the stub reports an overlap
        // while the two centres are within 0.25 + 0.5 = 0.75.
        paws.AddComponent<CircleCollider2D>().radius = 0.25f;
        Digging digging = paws.AddComponent<Digging>();
        digging.human1 = Prefab("human1");
        digging.human2 = Prefab("human2");
        spot.transform.position = new Vector3(3, 4, 0);
        spot.AddComponent<CircleCollider2D>();
        CameraFollow camera = new GameObject("Camera").AddComponent<CameraFollow>();
        camera.player = dog.transform;
        camera.transform.position = new Vector3(0, 0, -10);
        PathGen path = new GameObject("Trail").AddComponent<PathGen>();
        path.positionDebugEnabled = true;
        path.pos1Debug = dog.transform;
        path.pos2Debug = spot.transform;
        path.scentSpacing = path.goalRadius = 0.5f;
        path.maxDynamicDirectionDeviationX = path.maxDynamicDirectionDeviationY = 0.2f;
        SpawnSmell spawn = path.gameObject.AddComponent<SpawnSmell>();
        spawn.stench = Prefab("stench");
        spawn.stench.AddComponent<SpriteRenderer>();
        spawn.stench.AddComponent<VariableSmell>();
        spawn.defaultColor = new Color(0.6f, 0.4f, 0.1f, 1);
    }

    // Prefabs stay out of the running scene.
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // The constructor adds every new object to Engine.objects; removing it keeps the template
        // from getting Start, Update or trigger calls.
        Engine.objects.Remove(prefab);
        return prefab;
    }

    public static void Frame(string line)
    {
        amainMenu menu = Object.FindObjectOfType<amainMenu>();
        if (menu != null)
        {
            if (line == "play")
            { menu.Play(); }
            else if (line == "quit")
            { menu.Quit(); }
            // Cleared so that a menu command does not also steer: "play" contains an a, which
            // would set Horizontal to -1 on that frame.
            line = "";
        }
        Input.axes["Horizontal"] = (line.Contains('d') ? 1 : 0) - (line.Contains('a') ? 1 : 0);
        Input.axes["Vertical"] = (line.Contains('w') ? 1 : 0) - (line.Contains('s') ? 1 : 0);
        // RunFrame clears keysDown after Update, so a space counts as a press for one frame only.
        if (line.Contains(' '))
        { Input.keysDown.Add(KeyCode.Space); }
        Engine.RunFrame(0.25f);
    }

    static void Main()
    {
        Register();
        SceneManager.LoadScene("MainMenu");
        System.Console.WriteLine("menu: play or quit");
        for (string line; Application.isPlaying && (line = System.Console.ReadLine()) != null; )
        {
            Frame(line);
            Movement dog = Object.FindObjectOfType<Movement>();
            if (dog != null)
            {
                Vector3 at = dog.transform.position;
                // Only copies count, since the stench template is not in Engine.objects; the copy
                // nearest the dog gives the printed alpha.
                GameObject smell = Engine.objects.Where(o => o.name == "stench").MinBy(o => Vector2.Distance(o.transform.position, at));
                System.Console.WriteLine($"dog {at} paws {dog.paws.position} walking {dog.GetComponent<Animator>().enabled} camera {Object.FindObjectOfType<CameraFollow>().transform.position}"
                    + $" smell {smell.GetComponent<SpriteRenderer>().color.a:F3} humans {Engine.objects.Count(o => o.name.StartsWith("human"))}");
            }
        }
    }
}
