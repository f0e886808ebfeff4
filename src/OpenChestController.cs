/*
 * Opens chests from the lobby. Awake builds one chest card per ChestData entry and subscribes
 * OnOpenChest to the menu event bus. OnOpenChest spends keys first, otherwise coins or gems.
 * OpenChestItem then rolls each reward, ApplyThisChest grants them and the view animates them, and
 * finally the buttons and that chest's countdown refresh. Chest type numbers double as indexes
 * into the chest data list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One rolled reward: item type, item id and amount; the view reads all three.
/// </summary>
public class ChestItemData
{
    public DataItemType typeItem;
    public int id;
    public int quantity;
    public ChestItemData( DataItemType typeItem, int id, int quantity)
    {
        this.typeItem = typeItem;
        this.id = id;
        this.quantity = quantity;
    }
}

public class OpenChestController : MonoBehaviour
{
    [SerializeField]
    private Canvas thisCanvas;
    private OpenChestView openChestView;
    List<ChestData> chestData;
    /// <summary>
    /// Reused between opens and cleared at each roll; the view receives this same list instance for
    /// its reward animation.
    /// </summary>
    List<ChestItemData> listItemToAdd = new List<ChestItemData>();
    void Awake()
    {
        openChestView = GetComponent<OpenChestView>();
        chestData = DataController.Instance.shopdataController.listDataChest;
        LoadDataChest();

        EventMainMenuManager.instance.delegateOnOpenChest += OnOpenChest;
        thisCanvas.worldCamera = Camera.main;
    }
    void LoadDataChest()
    {
        for (int i = 0; i < chestData.Count; i++)
        {
            openChestView.CreateAChest(chestData[i]);
        }
    }

    /// <summary>
    /// indexChest is both the list index in chestData and the chest type value; numberOpen is 1 or
    /// 10 from the buttons.
    /// </summary>
    void OpenChestItem(int indexChest, int numberOpen)
    {
        int rd = 0;
        int rdOpen = 0;

        listItemToAdd.Clear();
        List<int> listIdToOpen = new List<int>();

        for (rdOpen = 0; rdOpen < numberOpen; rdOpen++)
        {
            // The flag is true only for the last of ten rolls, e.g. rdOpen 9 when opening x10; a
            // single open never sets it.
            ChestInforElement infoChest = chestData[indexChest].GetInforOpenned(numberOpen == 10 && rdOpen == numberOpen - 1);

            listIdToOpen.Clear();
            
            // Collects every card or equipment id whose rarity equals the rolled rarity; other
            // reward types leave the list empty.
            switch (infoChest.typeReturn)
            {
                case DataItemType.CARD_PIECE:
                    List<ShopDataCard> listCards = DataController.Instance.shopdataController.listDataCards;
                    for (rd = 0; rd < listCards.Count; rd++)
                    {
                        if (listCards[rd].theStartRarity != infoChest.theRarity) continue;
                        listIdToOpen.Add(listCards[rd].id);
                    }
                    break;
                case DataItemType.EQUIPMENT:
                    List<ShopDataItem> listItem = DataController.Instance.shopdataController.listDataItems;
                    for (rd = 0; rd < listItem.Count; rd++)
                    {
                        if (listItem[rd].theRarity != infoChest.theRarity) continue;

                        listIdToOpen.Add(listItem[rd].id);
                    }
                    break;
            }

            // Random.Range with int bounds excludes the max, so with three matching ids it returns
            // index 0, 1 or 2.
            int cardRd = Random.Range(0, listIdToOpen.Count);
            AddNewRewardId(infoChest.typeReturn, listIdToOpen[cardRd], infoChest.amount);
        }

        ApplyThisChest(indexChest);
    }

    void AddNewRewardId(DataItemType typeItem, int id, int amount)
    {
        listItemToAdd.Add( new ChestItemData(typeItem, id, amount));
    }

    /// <summary>
    /// Grants every rolled reward by id alone, then adds the per-chest quest counter
    /// once per open action, even for x10.
    /// </summary>
    void ApplyThisChest(int indexChest)
    {
        ChestItemData newData;

        for (int i = 0; i < listItemToAdd.Count; i++)
        {
            newData = listItemToAdd[i];
            DataController.Instance.userController.AddQuantityItem(newData.id, newData.quantity);
            Debug.Log($"we give you {newData.quantity} of item have id :{newData.id}");
        }

        //add key item to use
        typeOfChest chest = (typeOfChest)indexChest;
        switch (chest)
        {
            case typeOfChest.GOLD_CHEST:
                DataController.Instance.userController.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 1);
                break;
            case typeOfChest.MYSTERY_CHEST:
                DataController.Instance.userController.AddQuantityItem((int)DailyQuestTypeId.OPEN_MYSTERY_CHEST, 1);
                break;
            default:
                break;
        }
        openChestView.ShowChestReward((typeOfChest)indexChest, listItemToAdd);
    }

    /// <summary>
    /// time is the open count, 1 or 10. For each chest, matching keys are spent when the player has
    /// at least time of them, else the currency cost for that count.
    /// </summary>
    void OnOpenChest(int time, typeOfChest indexChest)
    {
        bool isAllow = false;
        ProfileUserController profile = DataController.Instance.userController;
        switch (indexChest)
        {
            case typeOfChest.GOLD_CHEST:
                ChestData chest = chestData[(int)indexChest];
                // Keys are spent only when enough cover the whole count, e.g. 3 keys with time 10
                // falls through to the coin price for ten.
                if (profile.commonKey >= time)
                {
                    isAllow = true;
                    profile.AddCommonKey(-time);
                }
                else if (time == 1)
                {
                    if (profile.coin >= chest.costPerOne)
                    {
                        isAllow = true;
                        profile.AddCoin(-chest.costPerOne);
                    }
                    else
                    {
                        // A short coin balance opens the exchange popup and leaves isAllow false,
                        // so nothing is opened.
                        PopUpManager.instance.AskForExchangeCoin();
                    }
                }
                else if (time == 10)
                {
                    if (profile.coin >= chest.costPerTen)
                    {
                        isAllow = true;
                        profile.AddCoin(-chest.costPerTen);
                    }
                    else
                    {
                        PopUpManager.instance.AskForExchangeCoin();
                    }
                }
                break;
            // Same steps as gold but with mystery keys and gems; a short gem balance asks the
            // player to buy gems.
            case typeOfChest.MYSTERY_CHEST:
                chest = chestData[(int)indexChest];
                if (profile.mysteryKey >= time)
                {
                    isAllow = true;
                    profile.AddMysteryKey(-time);
                }
                else if (time == 1)
                {
                    if (profile.gem >= chest.costPerOne)
                    {
                        isAllow = true;
                        profile.AddGem(-chest.costPerOne);
                    }
                    else
                    {
                        PopUpManager.instance.AskForBuyGem();
                    }
                }
                else if (time == 10)
                {
                    if (profile.gem >= chest.costPerTen)
                    {
                        isAllow = true;
                        profile.AddGem(-chest.costPerTen);
                    }
                    else
                    {
                        PopUpManager.instance.AskForBuyGem();
                    }
                }
                break;
            default:
                break;
        }

        // Any other chest type, or a count other than 1 or 10 without enough keys, stops here with
        // nothing spent.
        if (!isAllow)
        {
            return;
        }

        OpenChestItem((int)indexChest, time);
        // Refresh runs after payment and granting, so every chest card relabels from the new key
        // counts and only the opened chest resets its timer.
        EventMainMenuManager.instance.UpdateChestButton();
        EventMainMenuManager.instance.UpdateChestCountDown((int)indexChest);
    }
}
