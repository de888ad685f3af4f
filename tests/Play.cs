using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player's scenes as a person at the player would.
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static void Load(string scene, int width = 1920, int height = 1080)
    {
        Screen.width = width;
        Screen.height = height;
        Application.isShowingSplashScreen = false;
        SceneManager.LoadScene(scene);
    }

    public static void Run(string command) => Program.Run(command);

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // One frame's touch at the object's place on the screen.
    public static void Touch(string phase, string name)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
        Run(FormattableString.Invariant($"touch {phase} {s.x} {s.y}"));
    }

    public static void Tap(string name)
    {
        Touch("began", name);
        Touch("ended", name);
    }

    // What a person reads while the action runs.
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
