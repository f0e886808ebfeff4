/// <summary>
/// One line of a chest's reward table: what it gives and its chance in percent.
/// </summary>
[System.Serializable]
public class ChestInforElement
{
    public DataItemType typeReturn;
    public Rarity theRarity;
    public int amount;
    public float percent;
}
