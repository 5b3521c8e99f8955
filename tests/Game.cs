using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a user does: a new start of the program, then its commands.</summary>
static class Game
{
    /// <summary>A new start from a clean persistent folder, or with the records kept there.</summary>
    public static void Start(bool clean = true)
    {
        if (clean && Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
        typeof(UserData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, Activator.CreateInstance(typeof(UserData), true));
        Program.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Do(commands); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>From the title into hole 1; with tee, past its Start button too.</summary>
    public static void Hole(bool tee = false)
    {
        Do("click Canvas/Button_Start", "wait 0.3");
        if (tee) Do("click Canvas/Button_Start");
    }

    public static GameObject Get(string path) { return GameObject.Find(path); }
    public static T Get<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }
    public static string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static Vector3 Position(string path) { return Get(path).transform.position; }
    public static Rigidbody2D Ball { get { return Get<Rigidbody2D>("Ball"); } }

    /// <summary>The clip that an AudioController source last played.</summary>
    public static string Played(int source) { return Get("AudioController").GetComponents<AudioSource>()[source].clip.name; }
}
