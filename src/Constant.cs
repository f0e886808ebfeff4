using UnityEngine;

/// <summary>
/// The player's numbers kept as PlayerPrefs ints, by USER_DATA or by a string key. UpdateInt is
/// raised on every change so labels can follow.
/// </summary>
public static class Constant
{
    public delegate void OnUpdateInt();
    public static event OnUpdateInt UpdateInt;

    private const string keyFirstTimePlay = "firstTimePlayGame";

    public static int GetInt(USER_DATA key)
    {
        return GetInt(key.ToString());
    }

    public static void SetInt(USER_DATA key, int value)
    {
        SetInt(key.ToString(), value);
    }

    public static void AddInt(USER_DATA key, int amount)
    {
        AddInt(key.ToString(), amount);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        if (UpdateInt != null)
            UpdateInt();
    }

    public static void AddInt(string key, int amount)
    {
        SetInt(key, GetInt(key) + amount);
    }

    public static int GetInOf(string key)
    {
        return GetInt(key);
    }

    public static void AddIntOf(string key, int amount)
    {
        AddInt(key, amount);
    }

    /// <summary>
    /// The stars stored for a level key.
    /// </summary>
    public static int GetLevel(string key)
    {
        return GetInt(key);
    }

    public static bool isFirstTimePlayGame()
    {
        return !PlayerPrefs.HasKey(keyFirstTimePlay);
    }

    public static void SetFirstTimePlay()
    {
        PlayerPrefs.SetInt(keyFirstTimePlay, 1);
    }
}
