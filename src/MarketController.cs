/*
 * Runs a ten-slot market of card pieces and equipment. Awake splits the shop catalog by rarity,
 * then either restores the saved slots from PlayerPrefs or rolls a new set. RefreshStore fills the
 * slots, resets the per-slot purchase counters and saves ids, types and the next refresh time. A
 * coroutine started in OnEnable shows the remaining time on each pass and rolls a new set once the
 * time runs out. Purchases arrive through EventMainMenuManager, charge coins or gems, raise the
 * slot's purchase count and add the item to the player's quantities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketController : MonoBehaviour
{
    private MarketView marketView;

    /// <summary>
    /// This is the moment the current set expires; DeltaTimeSpan compares it with DateTime.Now, and
    /// it is persisted as MarketNextTimeSave.
    /// </summary>
    private System.DateTime nextTime;

    private List<ShopDataItem> listDataEquipCommon = new List<ShopDataItem>();
    private List<ShopDataItem> listDataEquipNormal = new List<ShopDataItem>();
    private List<ShopDataItem> listDataEquipRare = new List<ShopDataItem>();
    private List<ShopDataItem> listDataEquipEpic = new List<ShopDataItem>();

    private List<ShopDataCard> listDataCardCommon = new List<ShopDataCard>();
    private List<ShopDataCard> listDataCardNormal = new List<ShopDataCard>();

    /// <summary>
    /// listIdExist and listItemType run in parallel, one entry per filled slot in fill order; both
    /// are saved, and listIdExist also drives UpdateChangeableData and the duplicate check in
    /// RefreshStore.
    /// </summary>
    private List<int> listIdExist = new List<int>();
    private List<int> listItemType = new List<int>();

    private Coroutine countDownCoroutine;

    /// <summary>
    /// One hour between automatic refreshes.
    /// </summary>
    private TimeSpan defaultSpan = new TimeSpan(0, 60, 0);

    private string stringTimeShow = "Update time : {0:00}:{1:00}";

    [SerializeField]
    private Canvas thisCanvas;

    private void Awake()
    {
        marketView = GetComponent<MarketView>();
        marketView.Init();

        #region Init data

        List<ShopDataItem> listDataItem = DataController.Instance.shopdataController.listDataItems;
        // Equipment with a rarity other than the four listed here is left out of every pool.
        for (int i = 0; i < listDataItem.Count; i++)
        {
            if (listDataItem[i].theRarity == Rarity.COMMON)
            {
                listDataEquipCommon.Add(listDataItem[i]);
            }
            else if (listDataItem[i].theRarity == Rarity.NORMAL)
            {
                listDataEquipNormal.Add(listDataItem[i]);
            }
            else if (listDataItem[i].theRarity == Rarity.RARE)
            {
                listDataEquipRare.Add(listDataItem[i]);
            }
            else if (listDataItem[i].theRarity == Rarity.EPIC)
            {
                listDataEquipEpic.Add(listDataItem[i]);
            }
        }

        List<ShopDataCard> listDataCard = DataController.Instance.shopdataController.listDataCards;
        // Only COMMON and NORMAL cards enter the card pools.
        for (int i = 0; i < listDataCard.Count; i++)
        {
            if (listDataCard[i].theStartRarity == Rarity.COMMON)
            {
                listDataCardCommon.Add(listDataCard[i]);
            }
            else if (listDataCard[i].theStartRarity == Rarity.NORMAL)
            {
                listDataCardNormal.Add(listDataCard[i]);
            }
        }
        #endregion

        EventMainMenuManager.instance.delegateOnClickedMarketUpdate += AskToPurchaseRefresh;
        EventMainMenuManager.instance.delegateBuyItem += OnClickBuyItem;

        // This needs marketView.Init to have created the slots first, since restoring writes into
        // listMarketElement.
        ResetStoreWhenComeBack();

        thisCanvas.worldCamera = Camera.main;
    }

    void OnEnable()
    {
        // Stopping any earlier coroutine keeps a single countdown loop running when the object is
        // re-enabled.
        if (countDownCoroutine != null)
            StopCoroutine(countDownCoroutine);

        countDownCoroutine = StartCoroutine(IShowTimeCD());
    }

    /// <summary>
    /// If no first time come to this ? refresh everything. else get Old Data and Time from PP
    /// </summary>
    void ResetStoreWhenComeBack()
    {
        if (!IsHasSavedList()) 
            RefreshStore();
        else
        {
            // Reverses the SaveCurrentList encoding: the string holds a DateTime.ToBinary value,
            // parsed back as Int64.
            nextTime = DateTime.FromBinary(Int64.Parse(PlayerPrefs.GetString("MarketNextTimeSave")));

            //If this market list is old ? refresh

            if(DeltaTimeSpan().TotalSeconds <= 0)
            {
                RefreshStore();
            }
            else
            {
                
                int idItem = 0;
                DataItemType type;
                Rarity rarity = Rarity.COMMON;
                string name = string.Empty;
                int indexFindCard;
                // Reads exactly ten slots, the number MarketView.Init creates; a missing key reads
                // as 0.
                for (int i = 0; i < 10; i++)
                {
                    idItem = PlayerPrefs.GetInt(string.Format("idItemSave{0}", i), 0);

                    listIdExist.Add(idItem);

                    type = (DataItemType)PlayerPrefs.GetInt(string.Format("itemTypeSave{0}", i), 0);

                    switch (type)
                    {
                        case DataItemType.CARD_PIECE:
                            // The saved id is turned into a position in listDataCards through
                            // DataConfig.HASH_ID_CARDS, and equipment likewise through
                            // HASH_ID_ITEMS into listDataItems, to recover rarity and name.
                            indexFindCard = DataConfig.HASH_ID_CARDS[idItem];
                            ShopDataCard currentDataCard = DataController.Instance.shopdataController.listDataCards[indexFindCard];
                            rarity = currentDataCard.theStartRarity;
                            name = currentDataCard.nameItem;
                            break;
                        case DataItemType.EQUIPMENT:
                            indexFindCard = DataConfig.HASH_ID_ITEMS[idItem];
                            ShopDataItem currentDataEquip = DataController.Instance.shopdataController.listDataItems[indexFindCard];
                            rarity = currentDataEquip.theRarity;
                            name = currentDataEquip.nameItem;
                            break;

                    }

                    marketView.listMarketElement[i].SetData(idItem, type, rarity, name);
                }

                // Purchase counters are not cleared on this path, so doubled prices from before
                // the restart remain.
                UpdateChangeableData();
            }
        }
    }

    void SaveCurrentList()
    {
        // Writes one id and one type per filled slot, under keys suffixed with the slot number.
        for (int i = 0; i < listIdExist.Count; i++)
        {
            PlayerPrefs.SetInt(string.Format("idItemSave{0}", i), listIdExist[i]);
            PlayerPrefs.SetInt(string.Format("itemTypeSave{0}", i), listItemType[i]);
        }

        PlayerPrefs.SetString("MarketNextTimeSave", nextTime.ToBinary().ToString());
    }

    public bool IsHasSavedList()
    {
        return PlayerPrefs.HasKey("MarketNextTimeSave");
    }

    /// <summary>
    /// Picks the currency by item type and rarity, and any combination not listed falls back to
    /// coin; for example, a NORMAL card costs gems and NORMAL equipment costs coins.
    /// </summary>
    public static CoinOrGem TypeOfCost(DataItemType itemType, Rarity theRarity)
    {
        CoinOrGem cost = CoinOrGem.COIN;

        switch (itemType)
        {
            case DataItemType.CARD_PIECE:
                switch (theRarity)
                {
                    case Rarity.COMMON:
                        cost = CoinOrGem.COIN;
                        break;
                    case Rarity.NORMAL:
                        cost = CoinOrGem.GEM;
                        break;
                }
                break;
            case DataItemType.EQUIPMENT:
                switch (theRarity)
                {
                    case Rarity.COMMON:
                        cost = CoinOrGem.COIN;
                        break;
                    case Rarity.NORMAL:
                        cost = CoinOrGem.COIN;
                        break;
                    case Rarity.RARE:
                        cost = CoinOrGem.GEM;
                        break;
                    case Rarity.EPIC:
                        cost = CoinOrGem.GEM;
                        break;
                }
                break;
        }

        return cost;
    }

    /// <summary>
    /// Gives the base price before purchase doubling, and unlisted combinations give 0. Read with
    /// TypeOfCost, RARE equipment is 100 gems and a COMMON card is 4000 coins.
    /// </summary>
    public static int CostAmount(DataItemType itemType, Rarity theRarity)
    {
        int cost = 0;

        switch (itemType)
        {
            case DataItemType.CARD_PIECE:
                switch (theRarity)
                {
                    case Rarity.COMMON:
                        cost = 4000;
                        break;
                    case Rarity.NORMAL:
                        cost = 30;
                        break;
                }
                break;
            case DataItemType.EQUIPMENT:
                switch (theRarity)
                {
                    case Rarity.COMMON:
                        cost = 1500;
                        break;
                    case Rarity.NORMAL:
                        cost = 3000;
                        break;
                    case Rarity.RARE:
                        cost = 100;
                        break;
                    case Rarity.EPIC:
                        cost = 200;
                        break;
                }
                break;
        }

        return cost;
    }

    void AskToPurchaseRefresh()
    {
        // Shows a confirm prompt whose first handler is OnClickRefesh; the 30-gem price is charged
        // only there.
        PopUpManager.instance.ShowAskQuestion
         ("Update List",
        "It's cost 30 Gems for update list item, continue?",
        OnClickRefesh,
        null);
    }

    void OnClickRefesh()
    {
        // With too few gems the buy-gem prompt opens and the current set is left untouched.
        if (DataController.Instance.userController.gem < 30)
        {
            PopUpManager.instance.AskForBuyGem();
            return;
        }

        DataController.Instance.userController.AddGem(-30);
        RefreshStore();
    }

    void RefreshStore()
    {
        // Both lists are rebuilt from scratch, because the save and the duplicate check read them.
        listIdExist.Clear();
        listItemType.Clear();

        int randomindex = 0;
        int cardOrItemIndex = 0;
        int idTemp = 0;
        Rarity rarityTemp;

        #region Random From Equip
        int numberAddCardOrEquip = 0;
        int time = 0;

        // Keys are the rarity values cast to int, while the loops below look them up by counters
        // from 0 to Count - 1.
        Dictionary<int, List<ShopDataCard>> DICTIONARY_QUALIFISED_CARD = new Dictionary<int, List<ShopDataCard>>()
        {
            {(int)Rarity.COMMON,listDataCardCommon },
            {(int)Rarity.NORMAL,listDataCardNormal }
        };

        // Fixed part of the roll: one random card per card pool, written to the slot whose number
        // equals the loop counter; an empty pool is skipped.
        for (cardOrItemIndex = 0; cardOrItemIndex < DICTIONARY_QUALIFISED_CARD.Count; cardOrItemIndex++)
        {
            if (DICTIONARY_QUALIFISED_CARD[cardOrItemIndex].Count == 0) continue;

            randomindex = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_CARD[cardOrItemIndex].Count);

            ShopDataCard shopDataCard = DICTIONARY_QUALIFISED_CARD[cardOrItemIndex][randomindex];

            idTemp = shopDataCard.id;
            rarityTemp = shopDataCard.theStartRarity;

            marketView.listMarketElement[cardOrItemIndex].SetData(idTemp, DataItemType.CARD_PIECE, rarityTemp, shopDataCard.nameItem);

            listIdExist.Add(idTemp);
            listItemType.Add((int)DataItemType.CARD_PIECE);
        }

        Dictionary<int, List<ShopDataItem>> DICTIONARY_QUALIFISED_ITEMS = new Dictionary<int, List<ShopDataItem>>()
        {
            {(int)Rarity.COMMON,listDataEquipCommon },
            {(int)Rarity.NORMAL,listDataEquipNormal },
            {(int)Rarity.RARE,listDataEquipRare },
            {(int)Rarity.EPIC,listDataEquipEpic },
        };

        // Next comes one random equipment per equipment pool, written from slot 2 onward after the
        // two card slots.
        for (cardOrItemIndex = 0; cardOrItemIndex < DICTIONARY_QUALIFISED_ITEMS.Count; cardOrItemIndex++)
        {
            if (DICTIONARY_QUALIFISED_ITEMS[cardOrItemIndex].Count == 0) continue;

            randomindex = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_ITEMS[cardOrItemIndex].Count);

            ShopDataItem shopDataItem = DICTIONARY_QUALIFISED_ITEMS[cardOrItemIndex][randomindex];

            idTemp = shopDataItem.id;
            rarityTemp = shopDataItem.theRarity;

            marketView.listMarketElement[cardOrItemIndex + 2].SetData
                (idTemp, DataItemType.EQUIPMENT, rarityTemp, shopDataItem.nameItem);

            listIdExist.Add(idTemp);
            listItemType.Add((int)DataItemType.EQUIPMENT);
        }



        // Random part for slots 6 to 9: each pass chooses between card and equipment, picks a pool
        // and an entry, and retries on an empty pool or an id already placed. The counter runs
        // from 0 to 3, giving four extra slots, and time caps the attempts at 100 so a small
        // catalog cannot loop forever; continue skips the increment, so only successful picks
        // advance the slot.
        while (numberAddCardOrEquip <= 3 && time < 100)
        {
            time++;

            randomindex = UnityEngine.Random.Range(0, 2);

            if (randomindex == 1) //Try add card
            {
                int c;
                int index;

                c = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_CARD.Count);

                if (DICTIONARY_QUALIFISED_CARD[c].Count == 0) continue;

                index = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_CARD[c].Count);

                int idShopData = DICTIONARY_QUALIFISED_CARD[c][index].id;

                if (listIdExist.Contains(idShopData)) continue;

                ShopDataCard shopDataCard = DICTIONARY_QUALIFISED_CARD[c][index];

                rarityTemp = DICTIONARY_QUALIFISED_CARD[c][index].theStartRarity;

                marketView.listMarketElement[6 + numberAddCardOrEquip].SetData(idShopData, DataItemType.CARD_PIECE, rarityTemp, shopDataCard.nameItem);

                listIdExist.Add(idShopData);
                listItemType.Add((int)DataItemType.CARD_PIECE);
            }
            else //Try add item
            {
                int c;
                int index;

                c = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_ITEMS.Count);

                if (DICTIONARY_QUALIFISED_ITEMS[c].Count == 0) continue;

                index = UnityEngine.Random.Range(0, DICTIONARY_QUALIFISED_ITEMS[c].Count);

                int idShopData = DICTIONARY_QUALIFISED_ITEMS[c][index].id;

                if (listIdExist.Contains(idShopData)) continue;

                ShopDataItem shopDataItem = DICTIONARY_QUALIFISED_ITEMS[c][index];

                rarityTemp = DICTIONARY_QUALIFISED_ITEMS[c][index].theRarity;

                marketView.listMarketElement[6 + numberAddCardOrEquip].SetData
                (idShopData, DataItemType.EQUIPMENT, rarityTemp, shopDataItem.nameItem);

                listIdExist.Add(idShopData);
                listItemType.Add((int)DataItemType.EQUIPMENT);
            }

            numberAddCardOrEquip++;
        }

        #endregion


        //Refesh button can buy multiple times and reset price faced
        for (int i = 0; i < marketView.listMarketElement.Count; i++)
        {
            // Clearing before UpdateChangeableData makes the price text show the base cost for the
            // new set.
            marketView.listMarketElement[i].ClearTimeBuy();
        }

        UpdateChangeableData();

        // The new expiry is set before saving, so SaveCurrentList stores the fresh time.
        CreateNewTime();

        SaveCurrentList();
    }

    IEnumerator IShowTimeCD()
    {
        //Tej method showing counDown Time after this changable Data has been set up
        while (true)
        {
            // Countdown example: 125.4 s left rounds to 125, shown as 125 / 60 = 2 and 125 % 60 =
            // 5, giving "Update time : 02:05".
            TimeSpan span = DeltaTimeSpan();

            int totalRoundSecond = (int)Math.Round(span.TotalSeconds);

            // Minutes and seconds both come from the rounded total, so 59.6 s shows as 01:00.
            int newSecond = totalRoundSecond % 60;

            // Once expired, RefreshStore sets a new nextTime and the label shows the full span, 60
            // minutes and 0 seconds.
            if (span.TotalSeconds <= 0)
            {
                RefreshStore();
                marketView.ShowTime(string.Format(stringTimeShow, (int)defaultSpan.TotalMinutes, defaultSpan.Seconds));
            }
            else
            {
                marketView.ShowTime(string.Format(stringTimeShow, totalRoundSecond / 60, newSecond));
            }

            yield return Yielders.Get(1f);
        }
    }

    TimeSpan DeltaTimeSpan()
    {
        // Positive while the set is still valid; zero or negative means it has expired.
        return nextTime - DateTime.Now;
    }

    /// <summary>
    /// fill Data from ProfileController for shop : quantity, cost,...
    /// </summary>
    void UpdateChangeableData()
    {
        // Slot i gets the player's held quantity of listIdExist[i]; SetChangeableData also
        // refreshes the price from the slot's purchase count.
        for (int i = 0; i < listIdExist.Count; i++)
        {
            marketView.listMarketElement[i].SetChangeableData(DataController.Instance.userController.GetQuantityItem(listIdExist[i]));
        }
    }

    void CreateNewTime()
    {
        nextTime = DateTime.Now + defaultSpan;
    }

    /// <summary>
    /// Handler for delegateBuyItem. MarketElement has already checked the balance and passes its
    /// doubled price as amount, so this only deducts it, raises the slot's purchase count, grants
    /// one unit, and redraws quantities and prices.
    /// </summary>
    void OnClickBuyItem(CoinOrGem unitCost, int amount, int id, int index)
    {
        switch (unitCost)
        {
            case CoinOrGem.COIN:
                DataController.Instance.userController.AddCoin(-amount);
                break;
            case CoinOrGem.GEM:
                DataController.Instance.userController.AddGem(-amount);
                break;
        }

        // Raising the count before UpdateChangeableData makes the next price show at once; for
        // example, 1500 after no purchases becomes 3000.
        marketView.listMarketElement[index].AddTimeBuy();

        DataController.Instance.userController.AddQuantityItem(id, 1);

        UpdateChangeableData();
    }
}
