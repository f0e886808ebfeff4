using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared WaitForSeconds, one per duration, so coroutines don't allocate a new one each wait.
/// </summary>
public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        WaitForSeconds wait;
        if (!waits.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            waits[seconds] = wait;
        }
        return wait;
    }
}
