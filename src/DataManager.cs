using UnityEngine;

public static class DataManager
{
    private const string keyInstallVersion = "InstallVersion";

    /// <summary>
    /// Below zero until the first start has set it.
    /// </summary>
    public static int InstallVersion
    {
        get { return PlayerPrefs.GetInt(keyInstallVersion, -1); }
        set { PlayerPrefs.SetInt(keyInstallVersion, value); }
    }
}
