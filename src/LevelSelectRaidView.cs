/*
 * Fills and shows the raid result panel. SetDataWin tweens the coin and exp totals and fills a
 * reusable pool of RewardItemElement slots, cards first and then items, showing each dropped
 * reward and switching missed ones off. ShowRaid then opens the panel and plays the Spine start
 * animation before looping idle. The raid-again button goes back through EventMainMenuManager to
 * the controller, which rolls a new result and calls both methods again.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectRaidView : MonoBehaviour {

    [SerializeField] Text txtCoinBonus;
    [SerializeField] Text txtExpBonus;
    [SerializeField] RewardItemElement elementReward;
    [SerializeField] Transform transElementParent;
    [SerializeField] GameObject raidObject;
    [SerializeField] Text txtStaminaCost;
    [SerializeField] Button btnRaid;
    [SerializeField] SkeletonGraphic raidGraphic;

    List<RewardItemElement> listReward = new List<RewardItemElement>();

    private void Start()
    {
        btnRaid.onClick.AddListener(OnClickedRaidAgain);
    }

    private void OnClickedRaidAgain()
    {
        EventMainMenuManager.instance.OnClickRaidButton();
    }

    public void ShowRaid()
    {
        raidObject.SetActive(true);
        raidGraphic.AnimationState.SetAnimation(0, "start", false);
        raidGraphic.AnimationState.AddAnimation(0,"idle", true, 0);
    }

    /// <summary>
    /// listCard and listEquip must hold at least as many entries as listCards and listItems, in the
    /// same order, since each bool decides whether that reward's slot is shown.
    /// </summary>
    public void SetDataWin(RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip)
    {
        if (rewarder == null)
        {
            Debug.Log("Reward is null");
            return;
        }
        string tempStr = string.Format("+ {0}", rewarder.quantityCoin);
        txtCoinBonus.DOText(tempStr, 1, true, ScrambleMode.Numerals);
        tempStr = string.Format("+ {0}", rewarder.quantityExp);
        txtExpBonus.DOText(tempStr, 1, true, ScrambleMode.Numerals).OnComplete(() => { GameMannager.isWillShowAnim = false; } );
        // Shows the same "+ N" exp text, which matches the stamina the controller charges for a
        // raid.
        txtStaminaCost.text = tempStr;
        int i = 0;
        Sprite tempAvatarSprite = null;
        Sprite tempBounderSprite = null;
        int totalCard = rewarder.listCards.Count;
        int totalEquip = rewarder.listItems.Count;
        int totalReward = totalCard + totalEquip;
        

        // The pool only grows. With 3 slots and 5 rewards, two new slots are added.
        if (listReward.Count < totalReward)
        {
            FillListReward(totalReward - listReward.Count);
        }
        // after add new value
        if (totalCard > 0)
        {
            for (i = 0; i < totalCard; i++)
            {
                if (!listCard[i])
                {
                    listReward[i].SetOff();
                    continue;
                }
                else
                {
                    int idCard = rewarder.listCards[i].id;
                    tempAvatarSprite = DataController.Instance.GetAvatarHeroesByIDCards(idCard);
                    tempBounderSprite = DataController.Instance.GetBoarderItemOrCard(idCard, DataItemType.CARD_PIECE);
                    AddNewRewardItemShow(i, tempBounderSprite, tempAvatarSprite);
                }
            }
        }

        if (totalEquip > 0)
        {
            int tempIndex = 0;
            for (i = 0; i < totalEquip; i++)
            {
                // Items follow the cards, so with 2 cards, item 1 uses slot 3.
                tempIndex = i + totalCard;
                if (!listEquip[i])
                {
                    listReward[tempIndex].SetOff();
                    continue;
                }else
                {
                    int idEquipment = rewarder.listItems[i].id;
                    tempAvatarSprite = DataController.Instance.GetItemAvatar(idEquipment);
                    tempBounderSprite = DataController.Instance.GetBoarderItemOrCard(idEquipment, DataItemType.EQUIPMENT);
                    AddNewRewardItemShow(tempIndex, tempBounderSprite, tempAvatarSprite);
                }
            }

        }
    }

    /// <summary>
    /// New slots are parented without keeping world position, so they take the layout of
    /// transElementParent.
    /// </summary>
    void FillListReward(int count)
    {
        for (int i = 0; i < count; i++)
        {
            RewardItemElement reward = Instantiate(elementReward);
            reward.transform.SetParent(transElementParent, false);
            listReward.Add(reward);
        }
    }

    void AddNewRewardItemShow(int index, Sprite bounder, Sprite avatar)
    {
        listReward[index].SetData(bounder, avatar);
    }
}
