/// <summary>
/// The kind of item: card pieces, found by card id, or equipment.
/// </summary>
public enum DataItemType
{
    CARD_PIECE,
    EQUIPMENT
}
