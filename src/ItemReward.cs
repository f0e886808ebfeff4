/// <summary>
/// A card or item reward that drops when a roll from 0 to 100 is not above percent.
/// </summary>
[System.Serializable]
public class ItemReward
{
    public int id;
    public int quantity;
    public float percent = 100f;
}
