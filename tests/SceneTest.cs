using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from a new world: the engine stand-in is one world for the process.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    protected static T Find<T>(string name) where T : Component
    {
        foreach (T c in Object.FindObjectsOfType<T>())
        {
            if (c.name == name)
                return c;
        }
        return null;
    }

    protected static ProfileUserController LoadLobby()
    {
        Host.Load(LobbyScene.Name);
        HostLoop.Frame();
        return DataController.Instance.userController;
    }

    /// <summary>Clicks the lobby button that opens the screen.</summary>
    protected static void Open(string screen)
    {
        HostLoop.Click(Find<Button>("Open " + screen));
        HostLoop.Frame();
    }

    protected static ProfileUserController LoadLobbyAndOpen(string screen)
    {
        ProfileUserController profile = LoadLobby();
        Open(screen);
        return profile;
    }

    protected static string TextOf(Component owner, string name)
    {
        return owner.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
    }
}
