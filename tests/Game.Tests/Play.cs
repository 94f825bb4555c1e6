using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helpers: a fresh scene built by the Player's method, with an empty save folder.</summary>
public static class Play
{
    [ModuleInitializer]
    internal static void SaveFolder()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-save-" + System.Environment.ProcessId);
    }

    /// <summary>Starts the game from nothing: empty save, fresh scene, a few frames.</summary>
    public static void Start(bool keepSave = false)
    {
        if (!keepSave && File.Exists(Path.Combine(Tools.AccountStr, "Accout.txt")))
            File.Delete(Path.Combine(Tools.AccountStr, "Accout.txt"));
        Engine.Reset();
        Boot.BuildScene();
        Engine.Run(0.1f);
    }

    /// <summary>Starts the game and plays through the entry and archive screens to the main screen.</summary>
    public static void EnterMain()
    {
        Start();
        Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Engine.Run(0.1f);
    }

    /// <summary>Whether the object at the path is there and active (`show` prints neither "not found" nor "inactive").</summary>
    public static bool Shows(string path)
    {
        string o = Do("show " + path);
        return !o.StartsWith("not found") && !o.StartsWith("inactive");
    }

    /// <summary>Runs a console line and returns what it printed.</summary>
    public static string Do(string line)
    {
        StringWriter output = new StringWriter();
        GameConsole.Execute(line, output);
        return output.ToString();
    }
}
