// The start: does the host's part that Unity would do. It builds the first scene's objects that carry the game's scene
// scripts (Unity would load them from the scene file) and then runs the stand-in's console on standard input.
using System;
using UnityEngine;

public static class Boot
{
    /// <summary>Builds the first scene: the Canvas with UiManager and the ad component, the camera rig, the player,
    /// the NPC root with its (disabled) tourist group, and the building roots.</summary>
    public static void BuildScene()
    {
        GameObject canvas = new GameObject("Canvas");
        GameObject mgc = new GameObject("MGC");
        new GameObject("Main Camera").transform.SetParent(mgc.transform);
        new GameObject("Player");
        GameObject mnpc = new GameObject("Mnpc");
        mnpc.AddComponent<TuanGo>().enabled = false;
        new GameObject("Troot").AddComponent<Troot>();
        new GameObject("Sroot");
        new GameObject("Broot");
        canvas.AddComponent<Example>();
        canvas.AddComponent<UiManager>();
    }

    public static void Main()
    {
        BuildScene();
        Engine.Step();
        GameConsole.Run(Console.In, Console.Out);
    }
}
