using System.Collections.Generic;

/// <summary>
/// What a campaign level gives; quantityExp is also its stamina cost.
/// </summary>
[System.Serializable]
public class RewardCampaign
{
    public int quantityExp;
    public int quantityCoin;
    public int quantityDiamond;
    public List<ItemReward> listCards = new List<ItemReward>();
    public List<ItemReward> listItems = new List<ItemReward>();
}
