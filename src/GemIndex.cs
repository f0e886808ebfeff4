/// <summary>
/// Gem shop packs; the value indexes the pack icons.
/// </summary>
public enum GemIndex
{
    SMALL_PACK,
    LARGE_PACK,
    HOT_PACK,
    STAMINA_PACK,
    SPECIAL_OFFER
}
