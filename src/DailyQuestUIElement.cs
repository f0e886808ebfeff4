/*
 * A single daily quest row. SetData fills in its icon, description and one reward icon per base
 * gift. SetState either hides the row once the reward has been received, or shows Claim or the
 * progress text, enabling the claim button only when the quest is done. Pressing claim raises the
 * main-menu event with the row's index, which DailyQuestController handles.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestUIElement : MonoBehaviour 
{
    [SerializeField]
    private Image imgAvatarQuest;
    [SerializeField]
    private Text txtDescription;
    [SerializeField]
    private DailyQuestItemRewarder itemRewarder;
    [SerializeField]
    private Button btnComplete;
    [SerializeField]
    private Text txtComplete;
    [SerializeField]
    private Button btnGo;
    [SerializeField]
    private Transform transParentReward;
    int index;

	void Awake ()
    {
        btnComplete.onClick.AddListener(OnClickComplete);
        btnGo.onClick.AddListener(OnGoFindQuest);
	}

    public void SetData(int index,Sprite avatarQuest, DailyQuestData data)
    {
        this.index = index;
        imgAvatarQuest.sprite = avatarQuest;
        imgAvatarQuest.SetNativeSize();
        txtDescription.text = data.missionDescription;

        var listGift = data.baseDataGift;
        
        // Reward icons are added and never cleared, so each SetData call appends another set under
        // transParentReward.
        for (int i = 0; i < listGift.Count; i++)
        {
            BaseItemReward reward = listGift[i];
            DailyQuestItemRewarder newDaiQuestReward = Instantiate<DailyQuestItemRewarder>(itemRewarder);
            Sprite avatar = DataController.Instance.GetBaseItemAvatar((int)reward.id);
            newDaiQuestReward.SetData(avatar, reward.quantity, true);
            newDaiQuestReward.transform.SetParent(transParentReward, false);
        }

        btnGo.gameObject.SetActive(false);
    }

    public void SetState(bool isQuestReceived, bool isQuestDone, string Process)
    {
        if (isQuestReceived)
        {
            // Once a row is hidden here, nothing in SetState turns it back on.
            gameObject.SetActive(false);
            return;
        }
        btnComplete.interactable = isQuestDone;
        txtComplete.text = isQuestDone?"Claim":Process;   
    }

    void OnClickComplete()
    {
        EventMainMenuManager.instance.OnClickCompleteDailyQuest(index);
    }

    void OnGoFindQuest()
    {

    }

}
