/// <summary>
/// Hero ids; NONE marks an empty place.
/// </summary>
public enum IDHeroes
{
    NONE = 0,
    WARRIOR = 1,
    ARCHER = 2,
    MAGE = 3
}
