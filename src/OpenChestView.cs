/*
 * Builds the chest cards and plays the opening sequence. CreateAChest instantiates one
 * ChestElement per chest. ShowChestReward runs a coroutine that picks the gold or mystery
 * skeleton, hides old rewards and buttons, plays idle then the open action, and fills one pooled
 * reward tile per rolled item. Buttons come back one second after the tiles are filled.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenChestView : MonoBehaviour
{
    [SerializeField]
    private ChestElement chestObject;
    [SerializeField]
    private Transform transChestParent;
    [SerializeField]
    private GameObject allButtonPanel;

    [SerializeField]
    private GameObject gameObjRewardPanel;
    [SerializeField]
    private Transform transRewardParent;
    [SerializeField]
    private RewardChestElement rewardChestElement;

    public SkeletonGraphic chestAnimation;

    public SkeletonDataAsset commonSkeletonData;
    public SkeletonDataAsset mysterySkeletonData;

    private const string idle1 = "idle";
    private const string idle2 = "idle2";
    private const string openChest = "action";

    [SerializeField]
    private Transform chestPosition;
    public Vector3 ChestPosition { get { return chestPosition.position; } }
    List<RewardChestElement> listReward = new List<RewardChestElement>();
    private void Awake()
    {
        // Pre-creates 10 hidden reward tiles, the count an x10 open produces; tiles are reused
        // rather than created per open.
        for (int i = 0; i < 10; i++)
        {
            RewardChestElement newOne = Instantiate(rewardChestElement);
            newOne.transform.SetParent(transRewardParent, false);
            newOne.gameObject.SetActive(false);
            listReward.Add(newOne);
        }
    }

    public void CreateAChest( ChestData data)
    {
        ChestElement newChest = Instantiate(chestObject);

        // The chest type value picks the sprite from listImageChest, so that list's order must
        // follow typeOfChest.
        int imgIndex = (int)data.chestType;
        Sprite spriteOfDataChest = DataController.Instance.dataResource.listImageChest[imgIndex];

        newChest.SetData(data, spriteOfDataChest);

        newChest.transform.SetParent(transChestParent, false);
    }

    public void ShowChestReward( typeOfChest chestType, List<ChestItemData> listData)
    {
        StartCoroutine(IShowChestAnimation(chestType, listData) );
    }

    IEnumerator IShowChestAnimation(typeOfChest chestType, List<ChestItemData> listData)
    {
        switch (chestType)
        {
            case typeOfChest.GOLD_CHEST:
                chestAnimation.skeletonDataAsset = commonSkeletonData;
                break;
            case typeOfChest.MYSTERY_CHEST:
                chestAnimation.skeletonDataAsset = mysterySkeletonData;
                break;
            default:
                break;
        }

        // Initialize(true) rebuilds the skeleton so a newly assigned data asset takes effect;
        // other chest types keep the previous asset.
        chestAnimation.Initialize(true);
        gameObjRewardPanel.SetActive(true);
        HideAllReward();
        HideAllButton();

        // Queues the looping idle and waits one second. SetAnimation then replaces it with the
        // one-shot open action and queues idle2 to loop after it.
        chestAnimation.AnimationState.AddAnimation(0, idle1, true, 0);
        yield return Yielders.Get(1f);
        chestAnimation.AnimationState.SetAnimation(0, openChest, false);
        chestAnimation.AnimationState.AddAnimation(0, idle2, true, 0);

        // A reward type other than card or equipment reuses the previous item's avatar, or this
        // blank sprite for the first item.
        Sprite avatar = new Sprite();

        //render animation a moving card for each reward
        for (int i = 0; i < listData.Count; i++)
        {
            ChestItemData dataItem = listData[i];
            switch (dataItem.typeItem)
            {
                case DataItemType.CARD_PIECE:
                    avatar = DataController.Instance.GetAvatarHeroesByIDCards(dataItem.id);
                    break;
                case DataItemType.EQUIPMENT:
                    avatar = DataController.Instance.GetItemAvatar(dataItem.id);
                    break;
                default:
                    break;
            }
            // Tile i shows reward i, and each tile starts its own delayed fly-in once activated.
            listReward[i].SetData(dataItem.typeItem, avatar, dataItem.quantity);
        }

        yield return Yielders.Get(1f);

        ShowAllButton();
    }

    private void HideAllButton()
    {
        allButtonPanel.SetActive(false);
    }
    private void ShowAllButton()
    {
        allButtonPanel.SetActive(true);
    }

    void HideAllReward()
    {
        for (int i = 0; i < listReward.Count; i++)
        {
            listReward[i].gameObject.SetActive(false);
        }
    }
}
