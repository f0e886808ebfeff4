public static class Utils
{
    /// <summary>
    /// A roll from 0 to 100.
    /// </summary>
    public static float GetRandomPercent()
    {
        return UnityEngine.Random.Range(0f, 100f);
    }
}
