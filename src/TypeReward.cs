/// <summary>
/// Reward kinds: base data such as coins, or a card.
/// </summary>
public enum TypeReward
{
    BASE_DATA,
    CARD
}
