using UnityEngine;

/// <summary>
/// One login day's reward: base data (id is a BaseDataUserID) or card pieces (id is a card id).
/// </summary>
[System.Serializable]
public class DailyDataElement
{
    public TypeReward rewardType;
    public int id;
    public int amount;

    public Sprite GetSprite()
    {
        if (rewardType == TypeReward.CARD)
            return DataController.Instance.GetAvatarHeroesByIDCards(id);
        return DataController.Instance.GetBaseItemAvatar(id);
    }

    public void DoReward()
    {
        DataController.Instance.userController.AddQuantityItem(id, amount);
    }
}
