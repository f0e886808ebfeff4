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

    /// <summary>Starts the lobby as a returning player who has had today's login rewards, so the
    /// login screens stay shut.</summary>
    protected static ProfileUserController LoadLobby()
    {
        SetLoginDates(System.DateTime.Today);
        return StartLobby();
    }

    protected static void SetLoginDates(System.DateTime day)
    {
        PlayerPrefs.SetString("BeginDailyLoginNewDay", day.ToBinary().ToString());
        PlayerPrefs.SetString("DailyLoginNewDay", day.ToBinary().ToString());
    }

    /// <summary>The second frame starts the screens that the lobby opened in its first.</summary>
    protected static ProfileUserController StartLobby()
    {
        Host.Load(LobbyScene.Name);
        HostLoop.Frame();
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
