/// <summary>
/// Rarities from COMMON at 0 to EPIC at 3, usable as indexes.
/// </summary>
public enum Rarity
{
    COMMON = 0,
    NORMAL = 1,
    RARE = 2,
    EPIC = 3
}
