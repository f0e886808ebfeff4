/// <summary>
/// Texts and keys the lobby shares.
/// </summary>
public static class StringHelper
{
    public const string PERCENT_STRING = "{0}/{1}";
    public const string LEVEL_UP_SOUND = "level_up";
    public const string SKILL_NAME = "{0} +{1}%";
    public const string LEVEL_AND_PRICE = "Lv {0} - {1} coins";
    public const string newStatusHero = "Mana: {0}\nRange: {1}\nTarget: {2}\nSkill 1 damage: {3}\nSpawn time: {4}\nSkill 2 damage: {5}\nHealth: {6}\nSkill 3 damage: {7}\nSpeed: {8}\nSkill cooldown: {9}";

    /// <summary>
    /// The PlayerPrefs key of a campaign level's stars at a difficulty.
    /// </summary>
    public static string keyLevelId(int id, LevelDifficult levelDifficult)
    {
        return string.Format("LevelStar_{0}_{1}", levelDifficult, id);
    }
}
