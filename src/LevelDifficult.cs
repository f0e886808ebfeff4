/// <summary>
/// Campaign difficulty; LevelCampaign.GetReward picks rewardElite only for ELITE, rewardNormal
/// otherwise.
/// </summary>
public enum LevelDifficult
{
    NORMAL,
    ELITE
}
