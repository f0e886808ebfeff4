/// <summary>
/// Item ids of the base data; the value also indexes the base data sprites.
/// </summary>
public enum BaseDataUserID
{
    ID_COIN = 0,
    ID_GEM = 1,
    ID_STAMINA = 2,
    ID_COMMON_KEY = 3,
    ID_MYSTERY_KEY = 4,
    ID_EXP = 5,
    ID_LEVEL = 6
}
