using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts a scene by name (dotnet run --project example -- SCENE), runs it for two seconds and
/// prints what the screen shows.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : GlobeScene.Name;
        if (!Host.SceneNames.Contains(scene))
        {
            Console.WriteLine("Scenes: " + string.Join(", ", Host.SceneNames));
            return 1;
        }
        Host.Load(scene);
        HostLoop.Run(2f);
        Console.Write(Host.Screen());
        return 0;
    }
}
