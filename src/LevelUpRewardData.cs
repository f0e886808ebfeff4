using System.Collections.Generic;

/// <summary>
/// What reaching one player level grants: base data and heroes.
/// </summary>
[System.Serializable]
public class LevelUpRewardData
{
    public List<BaseItemReward> listReward = new List<BaseItemReward>();
    public List<IDHeroes> listIdCharacter = new List<IDHeroes>();

    public int GetQuantityOfValue(BaseDataUserID id)
    {
        int quantity = 0;
        for (int i = 0; i < listReward.Count; i++)
        {
            if (listReward[i].id == id)
                quantity += listReward[i].quantity;
        }
        return quantity;
    }
}
