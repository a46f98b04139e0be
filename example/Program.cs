using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part on the engine stand-in: starts in the main menu, loads the scene a script
/// asks for, and reads one command a line on standard input, as the player's device and the
/// physics would hand them in.
/// </summary>
public static class Program
{
    static string scene;

    public static void Main()
    {
        Host.collapse = true;
        Host.Launch();
        Load("MainMenu");
        Status();
        string line;
        while (!Host.quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            try
            {
                Command(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine($"bad command: {line} ({e.Message})");
            }
            Host.Flush();
            Status();
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
                break;
            case "enter":
            case "stay":
            case "exit":
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if (player == null)
                {
                    Console.WriteLine("no player in this scene");
                    return;
                }
                Host.Trigger(player, Tagged(words[1]), "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1));
                Frames(1);
                break;
            case "press":
                if (Host.Press(words[1]) == 0)
                {
                    Console.WriteLine("nothing to press: " + words[1]);
                }
                Frames(1);
                break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                Host.Key(key, true);
                Frames(1);
                Host.Key(key, false);
                Frames(1);
                break;
            case "drag":
                // The finger starts at the screen's centre and is held one second at the offset.
                var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
                var end = new Vector2(start.x + float.Parse(words[1], CultureInfo.InvariantCulture), start.y + float.Parse(words[2], CultureInfo.InvariantCulture));
                Host.Touch(TouchPhase.Began, start);
                Frames(1);
                for (int i = 0; i < 60; i++)
                {
                    Host.Touch(TouchPhase.Moved, end);
                    Frames(1);
                }
                Host.Touch(TouchPhase.Ended, end);
                Frames(1);
                break;
            case "hit":
                BulletScript bullet = Host.FindAll<BulletScript>().LastOrDefault();
                if (bullet == null)
                {
                    Console.WriteLine("no bullet in flight");
                    return;
                }
                Host.Collide(bullet.gameObject, Tagged(words[1]));
                Frames(1);
                break;
            default:
                throw new ArgumentException("unknown word " + words[0]);
        }
    }

    // The active object with that tag, or a new trigger collider carrying it.
    static GameObject Tagged(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag) ?? new GameObject(tag) { tag = tag };
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Host.quitting; i++)
        {
            Host.Frame();
            if (Host.sceneToLoad != null)
            {
                Load(Host.sceneToLoad);
            }
        }
    }

    // Drops the scene's objects, builds the one asked for and runs its first frame.
    static void Load(string name)
    {
        Host.sceneToLoad = null;
        Host.ClearScene();
        if (name.Equals("Loading", StringComparison.OrdinalIgnoreCase) || name.Equals("CrazyLevelScene", StringComparison.OrdinalIgnoreCase))
        {
            scene = "CrazyLevelScene";
            Scenes.Level();
        }
        else
        {
            scene = "MainMenu";
            Scenes.MainMenu();
        }
        Host.Frame();
    }

    static void Status()
    {
        GameManager gm = Host.Find<GameManager>();
        Console.WriteLine(gm == null ? $"[status] scene {scene}"
            : $"[status] scene {scene}, Level {gm.Level}, timer {gm.timer.ToString("0.0", CultureInfo.InvariantCulture)}, win {gm.win}, damage {gm.damage}{Minigame()}");
    }

    // What the player sees of a minigame on the phone: the lit button, under the press that
    // answers it, the flagged target, under the tag a hit takes, and the points text.
    static string Minigame()
    {
        string seen = "";
        foreach (MonoBehaviour b in Host.FindAll<MonoBehaviour>().Where(b => b.isActiveAndEnabled))
        {
            Type type = b.GetType();
            for (int i = 1; i <= 4; i++)
            {
                if (type.GetField("pt" + i)?.GetValue(b) is Button button && button.colors.normalColor.Equals((Color)new Color32(75, 75, 75, 255)))
                {
                    seen += ", lit but" + i;
                }
                if (type.GetField("target" + i)?.GetValue(null) is true)
                {
                    seen += ", flagged target" + i;
                }
            }
            if (type.GetField("points")?.GetValue(b) is Text points && !string.IsNullOrEmpty(points.text))
            {
                seen += ", points " + points.text;
            }
        }
        return seen;
    }
}
