/*
 * Serializable data for daily quest conditions. Each condition compares the user's stored quantity
 * for its quest type with a goal, and a group is done when any one of its optional conditions is
 * met. Progress text and percent for a group come from its first condition only.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Firebase.Analytics;
[System.Serializable]
public struct DailyQuestConditionsGroup
{
    public List<DailyQuestCondition> listConditionOptional;

    /// <summary>
    /// Any single met condition completes the group; a group with an empty list is never done.
    /// </summary>
    public bool IsThisGroupConditionDone()
    {
        for (int i = 0; i < listConditionOptional.Count; i++)
        {
            if(listConditionOptional[i].IsDoneThisQuest())
                return true;
        }
        return false;
    }

    public string GetProcess()
    {
        // An empty condition list throws here, and likewise in GetProcessPercent.
        return listConditionOptional[0].GetProcess();

    }

    public float GetProcessPercent()
    {
        return listConditionOptional[0].GetProcessPercent();
    }
}

[System.Serializable]
public struct DailyQuestCondition
{
    public DailyQuestTypeId dailyQuestType;
    public int amountGoal;

    public bool IsDoneThisQuest()
    {
        return DataController.Instance.userController.GetQuantityItem((int)dailyQuestType)>=amountGoal;
    }

    public string GetProcess()
    {
        return string.Format("Process : {0}/{1}", DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) , amountGoal);
    }

    public float GetProcessPercent()
    {
        // Example: 3 against a goal of 5 gives 0.6. The value is not clamped, so 7 of 5 gives 1.4,
        // and a goal of 0 gives infinity or NaN.
        return (float)DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) / amountGoal;
    }
    
}
