/// <summary>
/// Quest counters, kept as item quantities of the profile.
/// </summary>
public enum DailyQuestTypeId
{
    OPEN_GOLD_CHEST = 1002,
    OPEN_MYSTERY_CHEST = 1003,
    BUY_GEM_PACK = 1004,
    COMPLETE_DAILY_QUEST = 1008
}
