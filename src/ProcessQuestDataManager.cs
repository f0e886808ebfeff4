using System.Collections.Generic;

/// <summary>
/// A quest of several steps on one counter; the step reached is kept by GameMannager, and a quest
/// past its last step is received.
/// </summary>
[System.Serializable]
public class ProcessQuestDataManager
{
    public DailyQuestTypeId typeQuset;
    public string description;
    public List<ProcessQuestData> listProcessQuest = new List<ProcessQuestData>();

    private int StepIndex
    {
        get { return GameMannager.GetIndexProcessQuest(typeQuset); }
    }

    public ProcessQuestData GetCurrentIndex()
    {
        return listProcessQuest[System.Math.Min(StepIndex, listProcessQuest.Count - 1)];
    }

    public bool IsReceived()
    {
        return StepIndex >= listProcessQuest.Count;
    }

    public bool IsDoneThisQuest()
    {
        return Condition().IsDoneThisQuest();
    }

    public string GetProcess()
    {
        return Condition().GetProcess();
    }

    private DailyQuestCondition Condition()
    {
        DailyQuestCondition condition = new DailyQuestCondition();
        condition.dailyQuestType = typeQuset;
        condition.amountGoal = GetCurrentIndex().amountGoal;
        return condition;
    }
}
