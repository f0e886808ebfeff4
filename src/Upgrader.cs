/// <summary>
/// The upgrade board of one rarity: the requirement of each card level.
/// </summary>
[System.Serializable]
public class Upgrader
{
    public Rarity _rarity;
    public UpgraderElement[] _Levels;
}
