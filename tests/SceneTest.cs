using UnityEngine;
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
}
