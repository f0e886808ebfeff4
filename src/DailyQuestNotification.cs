/*
 * Lights the daily quest marker when at least one quest in the shop data is done but not yet
 * received, stopping at the first such quest. An empty quest list shows nothing. Clicking this
 * object's Button hides the marker again.
 */
using UnityEngine;
using UnityEngine.UI;
public class DailyQuestNotification : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OffNotice);
    }

    public override bool IsAllowNotice()
    {
        DailyQuestData[] listQuest = DataController.Instance.shopdataController.listDailyQuestDatas;

        for( int i = 0; i < listQuest.Length; i++)
        {
            if (!listQuest[i].IsDoneThisQuest()) continue;
            // quest done
            if (listQuest[i].IsReceived()) continue;
            // not received yet
            return true;
        }

        return false;
    }
    public override void ShowNotification()
    {
        base.ShowNotification();
        noticeObject.SetActive(true);
    }

    private void OffNotice()
    {
        noticeObject.SetActive(false);
    }
}
