using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new launch with no saved progress, its console kept in log; no script may throw.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        File.Delete(Host.prefsPath);
        Host.Launch();
        UnityEngine.Random.source = new System.Random();
        Console.SetOut(log);
    }

    public void Dispose() => Assert.True(Host.errors == 0, log.ToString());

    // The level scene as the example builds it, at a saved level, after its first frame.
    protected static GameManager Level(int level)
    {
        PlayerPrefs.SetInt("LevelKey", level - 1);
        GameManager gm = Scenes.Level();
        Host.Frame();
        return gm;
    }

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    protected static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag) ?? new GameObject(tag) { tag = tag };

    // The player meets a trigger collider with that tag, as the physics would tell both sides.
    protected static void Meet(string tag, string message = "OnTriggerEnter")
    {
        Host.Trigger(Player, Tagged(tag), message);
        Host.Frame();
    }

    protected static void Until(Func<bool> condition, float seconds = 30)
    {
        for (int frames = (int)(seconds * 60); !condition(); frames--)
        {
            Assert.True(frames > 0, "timed out");
            Host.Frame();
        }
    }

    protected static bool Lit(Button b) => Math.Abs(b.colors.normalColor.r - 75 / 255f) < 0.01f;

    // Plays rounds of a button minigame: waits for the lit button, then presses it or lets it pass.
    protected static void Rounds(int count, bool press, params Button[] buttons)
    {
        for (int n = 0; n < count; n++)
        {
            int lit = -1;
            Until(() => (lit = Array.FindIndex(buttons, Lit)) >= 0);
            if (press) Host.Press("but" + (lit + 1));
            Until(() => !Lit(buttons[lit]));
        }
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }
}
