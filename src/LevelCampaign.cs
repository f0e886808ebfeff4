/// <summary>
/// A campaign level with its reward for each difficulty.
/// </summary>
[System.Serializable]
public class LevelCampaign
{
    public int id;
    public RewardCampaign rewardNormal = new RewardCampaign();
    public RewardCampaign rewardElite = new RewardCampaign();

    public RewardCampaign GetReward(LevelDifficult levelDifficult)
    {
        return levelDifficult == LevelDifficult.ELITE ? rewardElite : rewardNormal;
    }
}
