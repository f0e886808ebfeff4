/*
 * Drives one chest card. SetData copies name, prices, regen time and type from ChestData, picks
 * key and currency icons, and starts a saved countdown whose expiry calls GiveReward. Labels
 * switch between prices and FREE from the key count and refresh on the menu bus's chest-button
 * event. Clicks go back through the bus with a count of 1 or 10.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChestElement : MonoBehaviour
{
    [SerializeField]
    private Text txtNameChest;
    [SerializeField]
    private Image imgChest;
    private int idChest;

    //Button control
    [SerializeField]
    private Button btnUpper;
    [SerializeField]
    private Text txtButtonUpper;
    [SerializeField]
    private Image imgUnitUpper;
    [SerializeField]
    private Button btnDowner;
    [SerializeField]
    private Text txtButtonLower;
    [SerializeField]
    private Image imgUnitLower;
    [SerializeField]
    private Image imgKey;
    [SerializeField]
    private UIShowBaseData keyShowAmount;

    //time
    [SerializeField]
    private Text txtTimeCounter;
    private CounterRegen counterRegen;
    private System.TimeSpan spanTimeCounter;

    int priceOne = 1;
    string open1Text = "{0}";
    int priceTen = 10;
    /// <summary>
    /// Rich-text template: a small white italic label line sits above the price or FREE that fills
    /// {0}.
    /// </summary>
    string open10Text = "<size=20> <color=white> <i> Open x10 </i> </color> </size>\n{0}";
    typeOfChest chestType;
    /// <summary>
    /// Awake subscribes to the static menu bus and OnDestroy removes the same two handlers, so a
    /// destroyed card is not called back.
    /// </summary>
    void Awake()
    {
        btnUpper.onClick.AddListener(OnClickOpenChestOne);
        btnDowner.onClick.AddListener(OnClickOpenChestTen);

        EventMainMenuManager.instance.delegateOnUpdateChestButton += UpdateButton;
        EventMainMenuManager.instance.delegateCheckRefreshChest += ResetCountDown;
    }

    void OnDestroy()
    {
        EventMainMenuManager.instance.delegateOnUpdateChestButton -= UpdateButton;
        EventMainMenuManager.instance.delegateCheckRefreshChest -= ResetCountDown;
    }

    public void SetData(ChestData dataChest, Sprite sprChest)
    {
        txtNameChest.text = dataChest.nameOfChest;
        idChest = dataChest.idChest;
        imgChest.sprite = sprChest;
        imgChest.SetNativeSize();

        priceOne = dataChest.costPerOne;
        priceTen = dataChest.costPerTen;

        chestType = dataChest.chestType;

        spanTimeCounter = new System.TimeSpan(dataChest.hourRegen, dataChest.minuteRegen, dataChest.secondRegen);

        // Gold and mystery chests show their key and currency icons; any other chest type keeps
        // the prefab sprites.
        switch (chestType)
        {
            case typeOfChest.GOLD_CHEST:
                keyShowAmount.ChangeTypeShow(BaseDataUserID.ID_COMMON_KEY);
                imgKey.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_COMMON_KEY];

                imgUnitLower.sprite = imgUnitUpper.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_COIN];
                break;
            case typeOfChest.MYSTERY_CHEST:
                keyShowAmount.ChangeTypeShow(BaseDataUserID.ID_MYSTERY_KEY);
                imgKey.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_MYSTERY_KEY];

                imgUnitLower.sprite = imgUnitUpper.sprite = DataController.Instance.dataResource.listSpriteBaseData[(int)BaseDataUserID.ID_GEM];
                break;
            default:
                break;
        }

        // The save key includes idChest, so each chest keeps its own countdown; OpenChestNotice
        // builds the same key to test for a ready chest.
        counterRegen = CounterRegen.CreateACounter(string.Format("OpenChestCounterSave{0}", idChest), spanTimeCounter, GiveReward, null);
        counterRegen.CreateShowTime(ShowTimeCD);

        UpdateButton();
    }

    void ResetCountDown(int indexChest)
    {
        // The event passes an int that is cast to typeOfChest, so only the card whose type value
        // equals it restarts its timer.
        if (chestType != (typeOfChest)indexChest) return;

        counterRegen.ResetTimeSpan();
    }

    void ShowTimeCD(System.TimeSpan span)
    {
        int key = DataController.Instance.userController.GetKey(chestType);

        // Any key on hand shows Free before the cap check, so a player holding keys never sees a
        // countdown.
        if( span.TotalSeconds < 0 || key > 0)
        {
            txtTimeCounter.text = "Free";
            return;
        }

        // Only non-mystery chests can reach this: once item 14 reaches 5, the label reads Out Of
        // Free instead of a time.
        if (!IsAllowFree())
        {
            txtTimeCounter.text = "Out Of Free";
            return;
        }

        // Each part is padded to two digits, e.g. 1:05:09 shows 01:05:09; the Days part is not
        // printed.
        txtTimeCounter.text = string.Format("{0:00}:{1:00}:{2:00} Until Free", span.Hours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Countdown callback; its amount argument is unused. If the cap allows, it adds one of item 14
    /// and one key for this chest type, then relabels the buttons.
    /// </summary>
    void GiveReward(int amount)
    {
        if (!IsAllowFree()) return;

        DataController.Instance.userController.AddQuantityItem(14, 1);
        DataController.Instance.userController.AddKeyFromChest( chestType);
        UpdateButton();
    }

    //check is allow to get free box
    bool IsAllowFree()
    {
        if (chestType == typeOfChest.MYSTERY_CHEST) return true;

        ProfileUserController profile = DataController.Instance.userController;
        int itemIDMysteryTicket = 14;

        // Fewer than 5 of item 14 allows a free key, e.g. 4 allows and 5 refuses; mystery chests
        // return true before this cap.
        if (profile.GetQuantityItem(itemIDMysteryTicket) < 5)
        {
            return true;
        }

        return false;
    }

    void UpdateButton()
    {
        int key = DataController.Instance.userController.GetKey(chestType);

        // No key shows both prices with currency icons. Up to 9 keys make the single open free,
        // and 10 or more, enough for OnOpenChest's x10, make both free.
        if( key == 0)
        {
            txtButtonUpper.text = string.Format(open1Text, priceOne);
            txtButtonLower.text = string.Format(open10Text, priceTen);
            imgUnitUpper.gameObject.SetActive(true);
            imgUnitLower.gameObject.SetActive(true);
        }
        else if( key < 10)
        {
            txtButtonUpper.text = string.Format(open1Text, "FREE");
            txtButtonLower.text = string.Format(open10Text, priceTen);
            imgUnitUpper.gameObject.SetActive(false);
            imgUnitLower.gameObject.SetActive(true);
        }
        else
        {
            txtButtonUpper.text = string.Format(open1Text, "FREE");
            txtButtonLower.text = string.Format(open10Text, "FREE");
            imgUnitUpper.gameObject.SetActive(false);
            imgUnitLower.gameObject.SetActive(false);
        }
    }

    void OnClickOpenChestOne()
    {
        EventMainMenuManager.instance.OnOpenChest(1, chestType);
    }

    void OnClickOpenChestTen()
    {
        EventMainMenuManager.instance.OnOpenChest(10, chestType);
    }
}
