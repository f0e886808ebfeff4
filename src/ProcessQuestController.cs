/*
 * Shows the progress quests from the shop data. Init sizes the view to the quest count, fills each
 * quest's fixed data and then its state, and subscribes to quest completion. Completing a quest
 * adds its base and card rewards to the player's quantities, moves that quest to its next stage
 * through GameMannager, and redraws both fixed data and state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ProcessQuestController : MonoBehaviour
{
    private ProcessQuestView processQuestView;
    private bool isInited;

    [SerializeField]
    private Canvas canvasGroup;

    List<ProcessQuestDataManager> listProcessQuestManager = new List<ProcessQuestDataManager>();

    /// <summary>
    /// Init runs in Start, so it uses DataController and EventMainMenuManager only after the
    /// scene's Awake calls have run.
    /// </summary>
    private void Start()
    {
        Init();
    }

    void Init()
    {
        canvasGroup.worldCamera = Camera.main;
        processQuestView = GetComponent<ProcessQuestView>();

        listProcessQuestManager = DataController.Instance.shopdataController.listProcessQuestDataManager;

        processQuestView.FillElement(listProcessQuestManager.Count);

        EventMainMenuManager.instance.delegateCompleteProcessQuest += OnCompleteQuest;

        SetUpDataQuest();

        SetState();

        isInited = true;
    }

    void OnEnable()
    {
        // OnEnable fires before Start on first activation, so this guard skips it until Init has
        // built the elements.
        if(!isInited)
            return;

        SetState();
    }

    void OnCompleteQuest(int index)
    {
        ProcessQuestDataManager questManager = listProcessQuestManager[index];

        // Rewards come from the quest's current stage, read before the stage advances below.
        ProcessQuestData currentData = questManager.GetCurrentIndex();

        List<BaseItemReward> baseRewards = currentData.baseDataGift;

        ProfileUserController userController = DataController.Instance.userController;

        for (int i = 0; i < baseRewards.Count; i++)
        {
            BaseItemReward currentBase = baseRewards[i];

            userController.AddQuantityItem((int)currentBase.id, currentBase.quantity);
        }

        List<ItemReward> listReward = currentData.listCardReward;

        for (int i = 0; i < listReward.Count; i++)
        {
            ItemReward currentReward = listReward[i];

            userController.AddQuantityItem(currentReward.id, currentReward.quantity);
        }

        // After advancing, SetUpDataQuest reads GetCurrentIndex again, so the element shows the
        // next stage.
        GameMannager.AddNewIndexProcessQuest(questManager.typeQuset);

        SetUpDataQuest();

        SetState();
    }

    void SetUpDataQuest()
    {
        Sprite currentAvatar;
        string currentDiscription = string.Empty;

        for (int i = 0; i < listProcessQuestManager.Count; i++)
        {
            currentDiscription = listProcessQuestManager[i].description;
            // Icons are matched to quests by position in listIconProcessQuest.
            currentAvatar = DataController.Instance.dataResource.listIconProcessQuest[i];

            processQuestView.SetUnChangableDataQuest
            (i, currentAvatar, currentDiscription, listProcessQuestManager[i].GetCurrentIndex());
        }
    }

    void SetState()
    {
        ProcessQuestDataManager currentManager;
        for (int i = 0; i < listProcessQuestManager.Count; i++)
        {
            currentManager = listProcessQuestManager[i];

            bool isReceived = currentManager.IsReceived();
            bool isDonetThisQuset = currentManager.IsDoneThisQuest();
            string process = currentManager.GetProcess();

            processQuestView.SetStateElement(i, isReceived, isDonetThisQuset, process);
        }
    }
}
