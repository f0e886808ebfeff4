using System.Collections.Generic;

/// <summary>
/// One step of a process quest: its goal and what claiming it grants.
/// </summary>
[System.Serializable]
public class ProcessQuestData
{
    public int amountGoal;
    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();
    public List<ItemReward> listCardReward = new List<ItemReward>();
}
