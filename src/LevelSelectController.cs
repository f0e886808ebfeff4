/*
 * Runs the campaign level-select screen. Init builds the chapter markers and subscribes handlers
 * to EventMainMenuManager, which is how the book, ready and raid views report clicks back here.
 * Picking a chapter stores its index and level list and redraws it for the current difficulty.
 * Showing a level's details records its id here and its reward in GameMannager.currentLevelReward,
 * which Play and Raid read for stamina cost and payout. Level clicks need a chapter loaded first,
 * since currentListLevel is only filled there.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LevelSelectController : MonoBehaviour
{
    LevelSelectView levelSelectView;
    List<ChapterCampaign> listChapter;
    List<LevelCampaign> currentListLevel;
    LevelReadyView levelReadyView;
    LevelSelectRaidView levelRaidView;

    ProfileUserController dataUser;

    #region data
    int currentIndexChapter = 0;
    int currentIdLevel = 1;
    const string playSceneName = "01 SceneGamePlay";
    LevelDifficult levelDiff = LevelDifficult.NORMAL;
    #endregion



    void Awake()
    {
        levelSelectView = GetComponent<LevelSelectView>();
        levelReadyView = GetComponent<LevelReadyView>();
        levelRaidView = GetComponent<LevelSelectRaidView>();
        dataUser = DataController.Instance.userController;
        Init();
    }

    void Init()
    {
        listChapter = DataController.Instance.shopdataController.listChapterCampaign;
        levelSelectView.InitChapter(listChapter);
        // set data for chapter element
        SetDataChapter();

        EventMainMenuManager.instance.delegateClickedLevel += OnClickALevel;
        EventMainMenuManager.instance.delegateClickedChapter += OnClickAChapterWithID;

        EventMainMenuManager.instance.delegateOnClickedReadyBtn += OpenReadyPanel;
        EventMainMenuManager.instance.delegateOnClickedPlayBtn += OnClickedPlayBtn;
        EventMainMenuManager.instance.delegateSetCurrentIdLevel += SetCurrentId;
        EventMainMenuManager.instance.delegateOnClickToggleElite += SetElite;
        EventMainMenuManager.instance.delegateOnClickToggleNormal += SetNormal;

        EventMainMenuManager.instance.delegateOnLevelSelectClickNext += OnClickNextBtn;
        EventMainMenuManager.instance.delegateOnLevelSelectClickPrev += OnClickPrevBtn;

        EventMainMenuManager.instance.delegateClickChangeDeck += ChangeDeck;
        EventMainMenuManager.instance.delegateClickChangeSkill += ChangeSkillUsing;

        EventMainMenuManager.instance.delegateOnClickRaidButton += OnClickRaidButton;

        levelSelectView.InitData();
        levelReadyView.InitData();
    }

    private void OnEnable()
    {
        levelSelectView.UpdateCamera();
    }

    /// <summary>
    /// Marks chapter i as open when i is at most GetCurrentChapter(). For example, a value of 2
    /// opens the first three chapters and locks the rest.
    /// </summary>
    private void SetDataChapter()
    {
        int totalPassed = DataController.Instance.GetCurrentChapter();
        for (int i = 0; i < listChapter.Count; i++)
        {
            levelSelectView.SetDataChapter(i, listChapter[i].idChaper, i <= totalPassed);
        }

        
    }

    /// <summary>
    /// Scans the whole list rather than stopping at the first match, so if ids repeat, each
    /// matching chapter is loaded in turn and the last one stays on screen. An unknown id does
    /// nothing.
    /// </summary>
    private void OnClickAChapterWithID(int id)
    {
        for (int i = 0; i < listChapter.Count; i++)
        {
            if (listChapter[i].idChaper != id) continue;
            OnClickAChapterWithIndex(i);
        }
    }

    /// <summary>
    /// A toggle reports false when it is switched off, and only the call with true acts, so one
    /// switch from Elite to Normal reloads the chapter once.
    /// </summary>
    void SetNormal(bool isNormal)
    {
        if (!isNormal) return;
        levelDiff = LevelDifficult.NORMAL;
        ReloadLevelWhenChangeDifficult();
    }

    void SetElite(bool isElite)
    {
        if (!isElite) return;
        levelDiff = LevelDifficult.ELITE;
        ReloadLevelWhenChangeDifficult();
    }

    void ReloadLevelWhenChangeDifficult()
    {
        LoadDataChapter();
    }

    void OnClickAChapterWithIndex(int index)
    {
        currentIndexChapter = index;
        LoadDataChapter();
        levelSelectView.ShowTheBook();
    }

    /// <summary>
    /// listStar holds one star count per level to show, in order. A level with zero stars is still
    /// added but ends the list. In any difficulty other than Normal, a level with zero Normal stars
    /// ends the list without being added. On Normal with stars 3, 2, 0, 0 the list is 3, 2, 0. On
    /// Elite with Normal stars 3, 0 and Elite stars 1, 0 it is just 1.
    /// </summary>
    void LoadDataChapter()
    {
        currentListLevel = listChapter[currentIndexChapter].listLevelsCampaign;        
        List<int> listStar = new List<int>();
        for (int k = 0; k < currentListLevel.Count; k++)
        {
            int starQual = dataUser.GetStarLevel(StringHelper.keyLevelId(currentListLevel[k].id, levelDiff));
            if (levelDiff != LevelDifficult.NORMAL)
            {
                int starNormal = dataUser.GetStarLevel(StringHelper.keyLevelId(currentListLevel[k].id, LevelDifficult.NORMAL));
                if (starNormal == 0) break;
            }
            
            if (starQual == 0)
            {
                listStar.Add(starQual);
                break;
            }
            listStar.Add(starQual);

        }
        
        levelSelectView.ShowChapterLevels(currentIndexChapter, listChapter[currentIndexChapter], listStar, levelDiff);
        levelSelectView.SetPrevBtnInteractive(currentIndexChapter > 0);
        // Next is offered only when a later chapter exists, this chapter's index is below
        // GetCurrentChapter(), and every level has at least one star at the current difficulty:
        // full length and no zero entry.
        bool isAllowNext = currentIndexChapter < listChapter.Count - 1 && currentIndexChapter < DataController.Instance.GetCurrentChapter()
            && listStar.Count == currentListLevel.Count && !listStar.Contains(0);
        levelSelectView.SetNextBtnInteractive(isAllowNext);
    }

    /// <summary>
    /// The index stays in range because LoadDataChapter hides the next button on the last chapter
    /// and the previous button on the first.
    /// </summary>
    void OnClickNextBtn()
    {
        OnClickAChapterWithIndex(currentIndexChapter + 1);
    }

    void OnClickPrevBtn()
    {
        OnClickAChapterWithIndex(currentIndexChapter - 1);
    }

    /// <summary>
    /// Searches only the loaded chapter, so an id not in it leaves the view unchanged. Three stars
    /// enables the raid button, and zero stars counts as a first play.
    /// </summary>
    void OnClickALevel(int id)
    {
        for (int i = 0; i < currentListLevel.Count; i++)
        {
            if (currentListLevel[i].id != id) continue;
            bool isGot3Star = dataUser.GetStarLevel(StringHelper.keyLevelId(id, levelDiff)) == 3;
            bool isFirstTime = dataUser.GetStarLevel(StringHelper.keyLevelId(id, levelDiff)) == 0;
            levelSelectView.ShowLevelInformation(id, currentListLevel[i].GetReward(levelDiff), isGot3Star, isFirstTime);
            levelSelectView.FocusTo(i);
            return;
        }
    }

    void OpenReadyPanel()
    {
        levelReadyView.OpenReadyPanel();
        HeroCrew deck = dataUser.GetCurrentHeroDeck();
        levelReadyView.LoadDeck(deck);
        levelReadyView.SetStateChooseBtn(dataUser.CurrentGroup);
        levelReadyView.SetStateSkill(dataUser.idSkillBuilder);

        bool isAllowStart = deck.IsCrewAvaiable();
        levelReadyView.SetAllowStart(isAllowStart);
    }

    /// <summary>
    /// CurrentGroup is written before GetCurrentHeroDeck is read, so the deck loaded is the one for
    /// the new index.
    /// </summary>
    void ChangeDeck(int index)
    {
        dataUser.CurrentGroup = index;
        HeroCrew deck = dataUser.GetCurrentHeroDeck();
        levelReadyView.LoadDeck(deck);
        levelReadyView.SetStateChooseBtn(dataUser.CurrentGroup);

        bool isAllowStart = deck.IsCrewAvaiable();
        levelReadyView.SetAllowStart(isAllowStart);
    }

    void ChangeSkillUsing(int index)
    {
        dataUser.idSkillBuilder = index;
        levelReadyView.SetStateSkill(index);
        
    }

    void SetCurrentId(int id)
    {
        currentIdLevel = id;
    }

    /// <summary>
    /// The stamina cost is the shown level's quantityExp. With a cost of 6 and 5 stamina, the
    /// exchange prompt opens. With 8 stamina, 2 is left, the level id and difficulty go into
    /// GameMannager statics, and the play scene loads.
    /// </summary>
    void OnClickedPlayBtn()
    {
        ProfileUserController userController = DataController.Instance.userController;
        int staminaCost = GameMannager.currentLevelReward.quantityExp;
        if (userController.stamina < staminaCost)
        {
            PopUpManager.instance.AskForExchangeStamina();
        }
        else
        {
            userController.AddStamina(-staminaCost);
            GameMannager.currentLevelCampaignId = currentIdLevel;
            GameMannager.levelDifficult = levelDiff;
            GameMannager.LoadSceneWithLoading(playSceneName);
        }
    }

    /// <summary>
    /// Pays out the shown level's reward without playing, at the same stamina cost as Play. Each
    /// bool list records the rolls in the same order as listCards and listItems, which SetDataWin
    /// relies on.
    /// </summary>
    public void OnClickRaidButton()
    {
        // set reward
 
        RewardCampaign reward = GameMannager.currentLevelReward;
        int staminaCost = reward.quantityExp;
        if(dataUser.stamina < staminaCost)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }else
        {
            GameMannager.isWillShowAnim = true;
            dataUser.AddStamina(-staminaCost);
            dataUser.AddCoin(reward.quantityCoin);
            dataUser.AddExp(reward.quantityExp);
            int i = 0;
            ItemReward itemReward;

            List<bool> listCardDrop = new List<bool>();
            List<bool> listItemDrop = new List<bool>();

            float roll = 0;
            for (i = 0; i < reward.listCards.Count; i++)
            {
                itemReward = reward.listCards[i];
                roll = Utils.GetRandomPercent();
                // An entry drops when the roll is at most its percent. With percent 30, a roll of
                // 25 adds the quantity and a roll of 31 does not.
                if (roll > itemReward.percent)
                {
                    listCardDrop.Add(false);
                    continue;
                }
                else
                {
                    listCardDrop.Add(true);
                    dataUser.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
            }

            for (i = 0; i < reward.listItems.Count; i++)
            {
                itemReward = reward.listItems[i];
                roll = Utils.GetRandomPercent();
                if (roll > itemReward.percent)
                {
                    listItemDrop.Add(false);
                    continue;
                }
                else
                {
                    listItemDrop.Add(true);
                    dataUser.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
            }

            levelRaidView.SetDataWin(reward, listCardDrop, listItemDrop);
            levelRaidView.ShowRaid();
        }
    }
}
