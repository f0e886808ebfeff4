/// <summary>
/// A hero's animation names and its drawing order.
/// </summary>
[System.Serializable]
public class DataAniCharacter
{
    public string idle = "idle";
    public string move = "move";
    public string run = "run";
    public int orderInScene;
}
