/// <summary>
/// Copies and coins a card needs to reach one level.
/// </summary>
[System.Serializable]
public class UpgraderElement
{
    public int CardRequire;
    public int CoinRequire;
}
