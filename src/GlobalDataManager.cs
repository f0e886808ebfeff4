/*
 * Keeps the game's persistent state in one singleton that survives scene loads: the three card
 * groups, the zone list, the level chosen for the next battle and the gem exchange dialog for
 * coins and stamina. Card groups round-trip through PlayerPrefs as JSON, while gems, coins,
 * stamina, level and VIP level go through Constant. Awake loads the groups and sets max stamina,
 * so other scripts should use Instance only after it has run. LevelSelectManager writes the chosen
 * level and zone index into it.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Sirenix.OdinInspector;

/// <summary>
/// Inspector-edited settings of one level: starting mana, card reward, stamina cost, coin reward, a
/// speed increase defaulting to 0.35 and its enemy list.
/// </summary>
[System.Serializable]
public class Level
{
    [Indent(1), InfoBox("Start of a level", InfoMessageType.Info)] public float StartMana;
    [Indent(3)] public float SpawnAfterTime;
    [Indent(3)] public Card _cardReward;

    [Indent(2)] public int StaminaCost;
    [Indent(1)] public int CoinGain;
    [Indent(2)] public float SpeedIncrease = 0.35f;


    [Indent(4)] public EnemyData[] _enemies = new EnemyData[1];
}

public class GlobalDataManager : MonoBehaviour
{
    //=========================variable==============================
    private static GlobalDataManager instance;
    [SerializeField]
    public Card[] AllCard;

    public GroupCard[] _cardGroups;
    public const int GroupNumber = 3;
    public int currentGroup;

    [SerializeField]
    private Card[] DefaultCharacters;


    [SerializeField]
    private Sprite[] _number;

    [SerializeField]
    private Upgrader[] _UpgradeBoard;

    /// <summary>
    /// The group index is appended to this prefix, giving cardGroup0, cardGroup1 and cardGroup2.
    /// </summary>
    private const string key = "cardGroup";
    private const string keyCurrent = "currentGroup";
    private const string keyCurrentLevel = "currentLevel";
    private const string keyCurrentZone = "currentZone";

    [SerializeField]
    private GameObject Shopper;

    #region AddStamina

    //--config
    [SerializeField]
    private int[] _exchangeToCoin;
    [SerializeField]
    private int[] _exchangeToStamina;
    [SerializeField]
    private int[] VipGemRequire;
    [SerializeField]
    private int[] levelExpRequire;

    [SerializeField]
    private int[] _exchCoinRelatViplvlArr;
    [SerializeField]
    private int[] _exchStamiRelatViplvlArr;

    private const int StaminaValue = 120;
    private const int CoinBase = 4740;


    [SerializeField]
    private GameObject _ExchangeObj;
    [SerializeField]
    private Text _content;
    [SerializeField]
    private Text TodayExchange;
    [SerializeField]
    private Text GemShow;
    [SerializeField]
    private Text ExchangeValueShow;

    [SerializeField]
    private Image _unitImage;

    [SerializeField]
    private Sprite CoinImg;
    [SerializeField]
    private Sprite StaminaImg;

    [SerializeField]
    private GameObject TouchFx;


    /// <summary>
    /// Set by the last ShowExchange call; ClickedExchange charges this value, so the dialog must be
    /// shown first.
    /// </summary>
    private int gemCost;


    private UnitExchange _typeExChange;
    #endregion

    [SerializeField]
    private Zones[] NormalZone;

    public int currentZoneIndex;
    //====================getter==============================

    public static GlobalDataManager Instance
    {
        get { return instance; }
    }

    public int[] GetVipGemRequire
    {
        get { return VipGemRequire; }
    }

    public int[] _expRequireLvl
    {
        get { return levelExpRequire; }
    }


    private int StaminaReceive
    {
        get { return StaminaValue; }
    }

    private int CoinReceive
    {
        get
        {
            // Coin reward grows with player level: level 5 gives 4740 + 50 = 4790 coins.
            return CoinBase + Constant.GetInt(USER_DATA.USER_DATA_LEVEL) * 10;
        }
    }

    public int ExchangeCoinTime
    {
        get
        {
            // The daily limit is looked up by VIP level, so the array needs an entry for every VIP
            // level in use.
            return _exchCoinRelatViplvlArr[Constant.GetInt(USER_DATA.USER_DATA_VIP_LEVEL)];
        }
    }


    public int ExchangeStaminaTime
    {
        get
        {
            return _exchStamiRelatViplvlArr[Constant.GetInt(USER_DATA.USER_DATA_VIP_LEVEL)];
        }
    }

    //======================function====================
    public void ShowExchange(UnitExchange _unit)
    {
        _typeExChange = _unit;
        _ExchangeObj.SetActive(true);
        switch (_typeExChange)
        {
            case UnitExchange.Coin:
                _unitImage.sprite = CoinImg;


                int coinExchanged = Constant.GetInt(USER_DATA.USER_DATA_COIN_EXCHANGE_TIME);
                // Each exchange made today moves to the next price in the table; once the table
                // runs out, every further exchange costs 200 gems. Example: with three prices and
                // three exchanges done, the cost is 200.
                if (coinExchanged >= _exchangeToCoin.Length)
                {
                    gemCost = 200;
                }
                else
                {
                    gemCost = _exchangeToCoin[coinExchanged];
                }


                _content.text = "Would you like to use <color=cyan>" + gemCost + " gems</color> to exchange for <color=yellow>" + CoinReceive + " coins</color>";
                TodayExchange.text = "Today's Exchange :" + coinExchanged + "/ " + ExchangeCoinTime;

                GemShow.text = gemCost.ToString();
                ExchangeValueShow.text = CoinReceive.ToString();

                break;
            case UnitExchange.Stamina:
                _unitImage.sprite = StaminaImg;

                int staminaExchanged = Constant.GetInt(USER_DATA.USER_DATA_STAMINA_EXCHANGE_TIME);
                if (staminaExchanged >= _exchangeToStamina.Length)
                {
                    gemCost = 200;
                }
                else
                {
                    gemCost = _exchangeToStamina[staminaExchanged];
                }

                _content.text = "Would you like to use <color=cyan>" + gemCost + "  gems</color> to exchange for <color=yellow>" + StaminaReceive + " staminas</color>";
                TodayExchange.text = "Today's Exchange :" + staminaExchanged + "/ " + ExchangeStaminaTime;


                GemShow.text = gemCost.ToString();
                ExchangeValueShow.text = StaminaReceive.ToString();

                break;

        }
        _unitImage.SetNativeSize();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Touched();
        }
    }

    private void Touched()
    {
        // Converts the tap to world space and zeroes z so the effect sits on the 2D plane.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0f;
        // Turning it off and on again restarts its enable-time behaviour at the new spot, even if
        // it was still playing.
        TouchFx.SetActive(false);
        TouchFx.transform.position = pos;
        TouchFx.SetActive(true);
    }

    public void ClickedExchange()
    {
        if (Constant.GetInt(USER_DATA.USER_DATA_GEM) < gemCost)
        {
            OpenShop();
            return;
        }

        switch (_typeExChange)
        {
            case UnitExchange.Coin:
                // When today's limit is reached, the click returns before any gems are taken.
                if (Constant.GetInt(USER_DATA.USER_DATA_COIN_EXCHANGE_TIME) >= ExchangeCoinTime)
                    return;

                Constant.AddInt(USER_DATA.USER_DATA_COINS, CoinReceive);
                Constant.AddInt(USER_DATA.USER_DATA_COIN_EXCHANGE_TIME, 1);

                break;
            case UnitExchange.Stamina:
                if (Constant.GetInt(USER_DATA.USER_DATA_STAMINA_EXCHANGE_TIME) >= ExchangeStaminaTime)
                    return;

                Constant.AddInt(USER_DATA.USER_DATA_CURRENT_STAMINA, StaminaReceive);
                Constant.AddInt(USER_DATA.USER_DATA_STAMINA_EXCHANGE_TIME, 1);
                break;

        }

        // Gems are deducted only after a reward was granted, and the dialog is rebuilt so the next
        // price and count show.
        Constant.AddInt(USER_DATA.USER_DATA_GEM, -gemCost);

        ShowExchange(_typeExChange);

    }

    public Zones[] _normalZone
    {
        get
        {
            return NormalZone;
        }
    }

    public void UnlockNextLevel()
    {
        Zones zone = NormalZone[currentZoneIndex];
        // Writes 3 under a key built from the zone's name and current level index; a zone named A
        // at level 2 gives key A2.
        Constant.SetInt(zone.nameOfZone + zone.currentLvIndex, 3);
    }

    public Sprite GetNumber(int number)
    {
        // The sprite array is indexed directly by the number, so it needs a sprite for every
        // number asked for.
        return _number[number];
    }

    Level _currentLv;

    public Level GetCurrentLevel
    {
        get
        {
            return _currentLv;
        }
        set
        {
            _currentLv = value;
        }
    }
    public GroupCard GetCurrent()
    {
        return _cardGroups[currentGroup];
    }
    //======================unity method===================================
    void Awake()
    {
        // The first instance becomes the singleton; a later duplicate destroys its own object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        // Falls back to group 0 when no group choice was saved.
        currentGroup = PlayerPrefs.GetInt(keyCurrent, 0);
        _cardGroups = new GroupCard[GroupNumber];

        for (int j = 0; j < GroupNumber; j++)
        {
            _cardGroups[j].GroupsCard = new Card[5];
        }

        // The first group's key stands for all saved groups: if it exists, every group is read
        // back from JSON, otherwise each group gets its own copy of the default lineup.
        if (PlayerPrefs.HasKey(key + "0"))
        {
            LoadDataGroupCard();
        }
        else
        {
            for (int i = 0; i < _cardGroups.Length; i++)
            {
                // Clone gives each group a separate array, so editing one group's slots leaves the
                // others and the defaults unchanged; the Card references inside are shared.
                _cardGroups[i].GroupsCard = (Card[])DefaultCharacters.Clone();
            }
        }
        LoadDataCharacter();

        currentZoneIndex = Constant.GetInOf(keyCurrentZone);

        // A first start sets level 1 before max stamina is worked out from it, then fills current
        // stamina up to that max.
        bool isFirstTime = Constant.isFirstTimePlayGame();
        if (isFirstTime)
        {
            Constant.SetInt(USER_DATA.USER_DATA_LEVEL, 1);
        }

        // Max stamina is 60 at level 1 and rises by one per level, so level 10 gives 69; it is
        // rewritten on every start.
        int StartStamina = 60 + Constant.GetInt(USER_DATA.USER_DATA_LEVEL) - 1;
        Constant.SetInt(USER_DATA.USER_DATA_MAX_STAMINA, StartStamina);

        if (isFirstTime)
        {
            SetUpFirstTimePlay();
        }
    }

    public void OpenShop()
    {
        Shopper.SetActive(true);
    }

    public UpgraderElement GetRequire(int level, Rarity _rarity)
    {
        for (int i = 0; i < _UpgradeBoard.Length; i++)
        {
            if (_UpgradeBoard[i]._rarity != _rarity)
                continue;

            // Uses the first board matching the rarity and returns the entry one past the given
            // level, the requirement for the next upgrade; with no match it falls back to the
            // first board's first entry.
            return _UpgradeBoard[i]._Levels[level + 1];
        }
        return _UpgradeBoard[0]._Levels[0];
    }

    private void SetUpFirstTimePlay()
    {
        // Fills current stamina to the max just written in Awake, then marks the first run as
        // done.
        Constant.SetInt(USER_DATA.USER_DATA_CURRENT_STAMINA, Constant.GetInt(USER_DATA.USER_DATA_MAX_STAMINA));
        Constant.SetFirstTimePlay();
    }

    private void LoadDataCharacter()
    {
        foreach (Card loadData in AllCard)
        {
            loadData._Anim._skeData.GetSkeletonData(true);
        }
    }

    private void LoadDataGroupCard()
    {
        for (int i = 0; i < _cardGroups.Length; i++)
        {
            string jsonData = PlayerPrefs.GetString(key + i);
            _cardGroups[i] = JsonUtility.FromJson<GroupCard>(jsonData);
        }
    }

    public void SaveDataGroupCard()
    {
        for (int i = 0; i < _cardGroups.Length; i++)
        {
            string jsonData = JsonUtility.ToJson(_cardGroups[i]);
            PlayerPrefs.SetString(key + i.ToString(), jsonData);
        }
        // The chosen group index is stored alongside the groups so Awake can restore it.
        PlayerPrefs.SetInt(keyCurrent, currentGroup);
        PlayerPrefs.Save();
    }

    [ContextMenu("ClearData")]
    private void ClearData()
    {
        PlayerPrefs.DeleteAll();
    }
}
