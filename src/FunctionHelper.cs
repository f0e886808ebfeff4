/// <summary>
/// Writes any object to Unity's console through Debug.Log.
/// </summary>
public static class FunctionHelper
{
    public static void ShowDebug(object message)
    {
        UnityEngine.Debug.Log(message);
    }
}
