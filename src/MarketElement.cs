/*
 * One market slot. SetData shows an item's name, frame, avatar and currency, using
 * MarketController's price tables, and SetChangeableData writes the current price and held
 * quantity. The price doubles with each purchase recorded in PlayerPrefs under this slot's index.
 * A buy click only checks the balance before passing the request to EventMainMenuManager, and
 * MarketController then charges and delivers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketElement : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatar;

    [SerializeField]
    private Image imgBounder;

    [SerializeField]
    private Text nameItem;

    [SerializeField]
    private Text amountItem;

    [SerializeField]
    private Text textCost;

    [SerializeField]
    private Image imgCostUnit;

    [SerializeField]
    private Button btnBuy;
    /// <summary>
    /// MarketView.Init sets this, and it names this slot's purchase-count key, so it must be
    /// assigned before timeBuy is read.
    /// </summary>
    public int index;

    [SerializeField]
    private GameObject puzzleObject;

    private string itemName;
    private int idItem;
    private int cost;
    private Animation anim;

    #region Cost gem and coin set up
    /// <summary>
    /// Unity colors take channels from 0 to 1, so each byte value is divided by 255.
    /// </summary>
    static Color colorGem = new Color(41f / 255f, 173f / 255f, 240f / 255f);
    static Color colorCoin = new Color(251f / 255f, 236f / 255f, 109f / 255f);
    #endregion

    #region Time buy set up
    const string stringKeyBuy = "TIME_BUY_{0}";
    /// <summary>
    /// Example: a base cost of 1500 with timeBuy 2 gives 1500 * 4 = 6000.
    /// </summary>
    int finalCost => cost * Mathf.FloorToInt(Mathf.Pow(2, timeBuy));
    string keyTimeFinal => string.Format(stringKeyBuy, index);
    /// <summary>
    /// Stored per slot rather than per item, so a count survives restarts and stays until
    /// ClearTimeBuy.
    /// </summary>
    public int timeBuy
    {
        get
        {
            return PlayerPrefs.GetInt(keyTimeFinal, 0);
        }

        set
        {
            PlayerPrefs.SetInt(keyTimeFinal, value);
        }
    }
    #endregion

    private CoinOrGem unitBuy;
    private Rarity rarity;

    private void Awake()
    {
        btnBuy.onClick.AddListener(OnClickBuy);
        anim = GetComponent<Animation>();
    }

    public void SetData(int id, DataItemType itemType, Rarity itemRarity, string itemName)
    {
        rarity = itemRarity;
        idItem = id;
        this.itemName = itemName;
        nameItem.text = this.itemName;

        // borderSpr first holds the frame, then is reused for the avatar chosen by item type.
        Sprite borderSpr = DataController.Instance.GetBoarderItemOrCard(idItem, itemType);
        imgBounder.sprite = borderSpr;

        switch (itemType)
        {
            case DataItemType.CARD_PIECE:
                borderSpr = DataController.Instance.GetAvatarHeroesByIDCards(idItem);
                // The puzzle marker appears only on card pieces.
                puzzleObject.gameObject.SetActive(true);
                break;
            case DataItemType.EQUIPMENT:
                puzzleObject.gameObject.SetActive(false);
                borderSpr = DataController.Instance.GetItemAvatar(idItem);
                break;
        }

        imgAvatar.sprite = borderSpr;

        unitBuy = MarketController.TypeOfCost(itemType, itemRarity);

        cost = MarketController.CostAmount(itemType, itemRarity);

        // The icon and text color follow the currency; other values leave both unchanged.
        switch (unitBuy)
        {
            case CoinOrGem.COIN:
                imgCostUnit.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_COIN];
                textCost.color = colorCoin;
                break;
            case CoinOrGem.GEM:
                imgCostUnit.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_GEM];
                textCost.color = colorGem;
                break;
        }
    }

    public void ClearTimeBuy()
    {
        timeBuy = 0;
    }

    public void SetChangeableData(int quantity)
    {
        textCost.text = finalCost.ToString();
        amountItem.text = quantity.ToString();
    }

    void OnClickBuy()
    {
        int currentMoney = 0;

        switch (unitBuy)
        {
            case CoinOrGem.COIN:
                currentMoney = DataController.Instance.userController.coin;
                break;
            case CoinOrGem.GEM:
                currentMoney = DataController.Instance.userController.gem;
                break;
        }

        // The balance is compared against the doubled price, not the base cost.
        if (currentMoney < finalCost)
        {
            switch (unitBuy)
            {
                case CoinOrGem.COIN:
                    PopUpManager.instance.AskForExchangeCoin();
                    break;
                case CoinOrGem.GEM:
                    PopUpManager.instance.AskForBuyGem();
                    break;
            }

            return;
        }

        // No money is taken here; MarketController's OnClickBuyItem deducts finalCost when it
        // handles this event.
        EventMainMenuManager.instance.OnClickBuyItem(unitBuy, finalCost, idItem, index);
    }

    public void AddTimeBuy()
    {
        timeBuy++;

        // Stop before Play restarts the animation from its beginning even if it is still playing.
        anim.Stop();
        anim.Play();
    }
}
