/// <summary>
/// An item of a hero's combo: one per skill slot.
/// </summary>
[System.Serializable]
public class ShopdataComboItem
{
    public int idItem;
}
