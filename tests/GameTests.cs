/*
 * Drives the game through Program.Frame as the console would. Play registers the scenes, loads the
 * menu and sends "play", then runs one frame per line, each 0.25 seconds with one physics step.
 * Find takes the first object with an exact name. All takes every object whose name starts with
 * the prefix, so "human" counts copies of both human prefabs. Engine.objects is static, and Play
 * resets it through LoadScene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    static GameObject[] All(string name) => Engine.objects.Where(o => o.name.StartsWith(name)).ToArray();

    static void Play(params string[] lines)
    {
        Program.Register();
        SceneManager.LoadScene("MainMenu");
        Program.Frame("play");
        foreach (string line in lines)
        {
            Program.Frame(line);
        }
    }

    static void AssertAt(float x, float y, string name) => AssertAt(x, y, Find(name));
    static void AssertAt(float x, float y, GameObject o) => Assert.InRange(Vector2.Distance(new Vector2(x, y), o.transform.position), 0, 1e-3f);

    [Fact]
    public void MenuPlaysAndQuits()
    {
        Play();
        Assert.Null(Object.FindObjectOfType<amainMenu>());
        Assert.NotNull(Object.FindObjectOfType<Movement>());
        SceneManager.LoadScene("MainMenu");
        Program.Frame("quit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void DogWalksTurnsAndAnimates()
    {
        // At speed 4, one 0.25-second frame covers 4 × 0.25 = 1 unit; the paws are expected 0.5
        // ahead in the walking direction.
        Play("d");
        Animator animator = Find("Dog").GetComponent<Animator>();
        AssertAt(1, 0, "Dog");
        AssertAt(1.5f, 0, "Paws");
        Assert.True(animator.enabled);
        Assert.Equal("Doggyanim", animator.playing);
        Program.Frame("w");
        AssertAt(1, 1, "Dog");
        AssertAt(1, 1.5f, "Paws");
        Program.Frame("");
        Assert.False(animator.enabled);
    }

    [Fact]
    public void CameraStepsTowardTheDog()
    {
        Play("d");
        AssertAt(1, 0, "Camera");
        Assert.Equal(-10, Find("Camera").transform.position.z);
    }

    [Fact]
    public void TrailLeadsFromTheDogToTheSpot()
    {
        Play();
        Color color = Find("Trail").GetComponent<SpawnSmell>().defaultColor;
        AssertAt(0, 0, All("stench").First());
        AssertAt(3, 4, All("stench").Last());
        Assert.All(All("stench").Select(s => s.GetComponent<SpriteRenderer>().color), c => Assert.Equal(new Color(color.r, color.g, color.b, c.a), c));
    }

    [Fact]
    public void SmellsFadeWithDistance()
    {
        Play();
        foreach (GameObject smell in All("stench"))
        {
            float distance = Vector2.Distance(smell.transform.position, Find("Dog").transform.position);
            // A smell at distance 2 should have alpha 1 / 8 = 0.125; within 1 unit it stays at 1.
            Assert.Equal(distance >= 1 ? 1 / (distance * distance * distance) : 1, smell.GetComponent<SpriteRenderer>().color.a, 4);
        }
    }

    [Fact]
    public void DiggingFindsOneHumanAtTheSpot()
    {
        // Three d frames and three w frames are expected to bring the dog to (3, 3) and the paws
        // to (3, 3.5), 0.5 from the spot and inside the 0.75 overlap.
        Play("d", "d", "d", "w", "w", "w");
        Find("Spot").tag = "Untagged";
        Program.Frame(" ");
        Program.Frame("");
        Assert.Empty(All("human"));
        Find("Spot").tag = "found";
        Input.keysDown.Add(KeyCode.Space);
        // 0.01 s stays under the 0.25 fixed step, so this Update sees Space with no physics step;
        // the next 0.25 frame pushes the accumulator to 0.26 and runs one step.
        Engine.RunFrame(0.01f);
        Program.Frame("");
        AssertAt(3, 4, Assert.Single(All("human")));
        Assert.False(Find("Spot").GetComponent<CircleCollider2D>().enabled);
        Program.Frame(" ");
        Program.Frame("");
        Assert.Single(All("human"));
    }
}
