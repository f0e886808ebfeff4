/*
 * Drives the daily quest panel. On Start it takes the quest list from shop data, creates one row
 * per quest using the icon at the same index, and subscribes to the main-menu claim event.
 * SetState pushes each quest's received flag, completion and progress text to the view, toggles
 * the complete-all button, and re-sorts the rows so finished quests come first. SetState runs
 * again whenever the panel is re-enabled and after each claim.
 */
using UnityEngine;
using System.Collections.Generic ;
public class DailyQuestController : MonoBehaviour 
{
    DailyQuestData[] listQuestData;
    [SerializeField]
    private Canvas canvasGroup;
    private DailQuestView dailyQuestView;
    private bool isInited;

	void Start () 
    {

        listQuestData = DataController.Instance.shopdataController.listDailyQuestDatas;
        EventMainMenuManager.instance.delegateCompleteDailyQuest += OnClickComplete;
        
        
        canvasGroup.worldCamera = Camera.main;

        dailyQuestView = GetComponent<DailQuestView>();
        Sprite avatar;
        for (int i = 0; i < listQuestData.Length; i++)
        {
            // The quest icon list is indexed in step with the quest data, so it needs at least as
            // many entries.
            avatar = DataController.Instance.dataResource.listIconDailyQuest[i];
            dailyQuestView.AddNewQuest(i, avatar, listQuestData[i]);
        }
        SetState();
        isInited = true;
    }

    void OnEnable()
    {
        // On first activation OnEnable comes before Start, so the state is refreshed only once the
        // rows exist.
        if (!isInited)
            return;
        SetState();
    }

    void ReOrderList()
    {
        List<int> order = new List<int>();
        for (int i = 0; i < listQuestData.Length; i++)
        {
            order.Add(i);
        }
        // List.Sort is not stable, so quests with equal completion may swap places between calls.
        order.Sort(SortByScore);
        dailyQuestView.ReOrderList(order);
    }

    
    /// <summary>
    /// p2 is compared against p1, which sorts descending on the done flag: true comes before false,
    /// so completed quests lead.
    /// </summary>
    int SortByScore(int p1, int p2)
    {
        return listQuestData[p2].IsDoneThisQuest().CompareTo(listQuestData[p1].IsDoneThisQuest());
    }
    
    void SetState()
    {
        DailyQuestData data;
        bool isQuestReceived;
        bool isQuestDone;
        string Process;
        for (int i = 0; i < listQuestData.Length; i++)
        {
            data = listQuestData[i];
            isQuestReceived = data.IsReceived();
            isQuestDone = data.IsDoneThisQuest();
            Process = data.GetProcess();
            dailyQuestView.SetStateElement(i, isQuestReceived, isQuestDone, Process);
        }

        dailyQuestView.SetButtonCompleteAll(IsCompleteAll());
        ReOrderList();
    }
    
    /// <summary>
    /// An empty quest list counts as all complete.
    /// </summary>
    public bool IsCompleteAll()
    {
        for (int i = 0; i < listQuestData.Length; i++)
        {
            if (!listQuestData[i].IsDoneThisQuest())
                return false;
        }

        return true;
    }
    
    /// <summary>
    /// Besides the quest's own gifts, the completed-quest counter goes up by one per claim.
    /// </summary>
    void OnClickComplete(int index)
    {
        DailyQuestData data = listQuestData[index];
        ProfileUserController userController = DataController.Instance.userController;

        // The COMPLETE_DAILY_QUEST counter is itself an item quantity, so any condition tracking
        // that type advances with each claim.
        userController.AddQuantityItem((int)DailyQuestTypeId.COMPLETE_DAILY_QUEST, 1);

        BaseItemReward r;
        for (int i = 0; i < data.baseDataGift.Count; i++)
        {
            r = data.baseDataGift[i];
            userController.AddQuantityItem((int)r.id, r.quantity);
        }
        //Done reward
        GameMannager.SetReceivedGift(data.id, true);
        // The gift is marked as received before SetState, so the claimed row hides itself through
        // the view.
        SetState();
    }
}
