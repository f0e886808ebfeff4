/// <summary>
/// Chest data is indexed by these values.
/// </summary>
public enum typeOfChest
{
    GOLD_CHEST = 0,
    MYSTERY_CHEST = 1
}
