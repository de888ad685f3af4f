// The player: the host's part that Unity's player does for these scripts. It registers the scenes, loads
// the first one, and reads commands from standard input that run the frames and feed the input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        // Scenes go in before any load, because LoadScene finds a scene by name or index among the
        // registered ones and throws for one it lacks.
        Scenes.Register();
        // A name given as the first argument is loaded instead of build index 0. A name that is
        // not registered throws here, before the command loop.
        if (args.Length > 0) SceneManager.LoadScene(args[0]);
        else SceneManager.LoadScene(0, LoadSceneMode.Single);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A failing command only prints its message, so the next line still runs; end of
                // input ends the loop.
                Console.WriteLine(e.Message);
            }
        }
    }

    // One command; '#' starts a comment.
    public static void Run(string line)
    {
        // Text after the first '#' is dropped, so a blank or comment-only line leaves no words. A
        // missing argument throws an index error, which Main prints.
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "wait":
                // At the 0.02 s frame, "wait 1" runs 50 frames.
                Engine.Run(Number(w[1]));
                break;
            case "screen":
                Screen.width = int.Parse(w[1]);
                Screen.height = int.Parse(w[2]);
                break;
            case "splash":
                Application.isShowingSplashScreen = w[1] == "on";
                break;
            case "touch":
                // The phase is parsed ignoring case, so "touch began 100 200" works; the touch
                // lasts this one frame.
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(w[1], true), position = new Vector2(Number(w[2]), Number(w[3])) } };
                Engine.Frame();
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(w[2]), Number(w[3]));
                // Any word but "down" or "up" only moves the pointer.
                Input.mouseButtonDown = w[1] == "down";
                Input.mouseButtonUp = w[1] == "up";
                Engine.Frame();
                break;
            case "hold":
                Input.buttons.Add(w[1]);
                try
                {
                    Engine.Run(Number(w[2]));
                }
                finally
                {
                    // The button is released in finally, so a script that throws mid-hold cannot
                    // leave it held for later commands.
                    Input.buttons.Remove(w[1]);
                }
                break;
            case "key":
                Input.keysDown.Add(w[1]);
                Engine.Frame();
                break;
            case "send":
                // A fourth word is passed as a float argument; without it the message gets none.
                Find(w[1]).SendMessage(w[2], w.Length > 3 ? Number(w[3]) : null);
                break;
            case "show":
                GameObject o = Find(w[1]);
                Vector3 p = o.transform.position, s = Camera.main.WorldToScreenPoint(p);
                Console.WriteLine(o.name + " at " + p + ", screen " + s.x.ToString("0") + " " + s.y.ToString("0"));
                foreach (Component c in o.GetComponents<Component>()) Console.WriteLine("  " + c);
                break;
            default:
                throw new ArgumentException("unknown command: " + w[0]);
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
