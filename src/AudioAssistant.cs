/// <summary>
/// Sound effects by name. There is no audio here, so nothing is played.
/// </summary>
public static class AudioAssistant
{
    public static void Shot(string clipName)
    {
    }
}
