using System.Collections.Generic;

/// <summary>
/// A daily quest: done when every one of its condition groups is done; claimed once.
/// </summary>
[System.Serializable]
public class DailyQuestData
{
    public int id;
    public string missionDescription;
    public List<DailyQuestConditionsGroup> listConditionsGroup = new List<DailyQuestConditionsGroup>();
    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();

    public bool IsDoneThisQuest()
    {
        for (int i = 0; i < listConditionsGroup.Count; i++)
        {
            if (!listConditionsGroup[i].IsThisGroupConditionDone())
                return false;
        }
        return true;
    }

    public bool IsReceived()
    {
        return GameMannager.IsReceivedGift(id);
    }

    public string GetProcess()
    {
        return listConditionsGroup[0].GetProcess();
    }
}
