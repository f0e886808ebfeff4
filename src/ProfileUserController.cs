/*
 * Keeps the player's progress in PlayerPrefs and in Constant's numbers. GetQuantityItem and
 * AddQuantityItem send coin, gem, stamina, exp and level ids to Constant and every other id to its
 * own PlayerPrefs key, with exp routed through AddExp so level-ups are granted. Heroes and the
 * three crews are stored as JSON and loaded by the constructor, which reads DataController's shop
 * data, so that data must exist first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's stored progress. Item quantities share one id space (base data, card pieces,
/// equipment, quest counters); coins, gems, stamina, exp and level are Constant's USER_DATA
/// numbers, so the card game and the lobby show the same wallet. UpdateData(id) is raised on each
/// change, with -1 when a Constant number changed.
/// </summary>
public class ProfileUserController
{
    public delegate void OnUpdateData(int id);
    public static event OnUpdateData UpdateData;

    public const int GroupNumber = 3;
    private const string keyItem = "ItemQuantity{0}";
    private const string keyHero = "HeroInventory{0}";
    private const string keyCrew = "HeroCrew{0}";
    private const string keyCurrentGroup = "HeroCrewCurrent";
    private const string keySkillBuilder = "SkillBuilder";

    public List<HeroesInventory> listHeroes = new List<HeroesInventory>();
    private HeroCrew[] crews = new HeroCrew[GroupNumber];

    static ProfileUserController()
    {
        // The static constructor relays each Constant integer change as id -1, so listeners cannot
        // tell which wallet number changed.
        Constant.UpdateInt += () => RaiseUpdate(-1);
    }

    /// <summary>
    /// Loads the owned heroes and the crews; on the first start the player owns the first hero,
    /// placed in the first crew.
    /// </summary>
    public ProfileUserController()
    {
        List<ShopDataCharacter> heroes = DataController.Instance.shopdataController.listDataHeroes;
        foreach (ShopDataCharacter hero in heroes)
        {
            string key = string.Format(keyHero, hero.id);
            if (PlayerPrefs.HasKey(key))
                listHeroes.Add(JsonUtility.FromJson<HeroesInventory>(PlayerPrefs.GetString(key)));
        }
        for (int i = 0; i < GroupNumber; i++)
        {
            string key = string.Format(keyCrew, i);
            crews[i] = PlayerPrefs.HasKey(key) ? JsonUtility.FromJson<HeroCrew>(PlayerPrefs.GetString(key)) : new HeroCrew();
        }
        // The first hero is granted only when no hero key loaded at all, as on a fresh profile; it
        // goes into crew 0, slot 0, and all crews are then saved.
        if (listHeroes.Count == 0 && heroes.Count > 0)
        {
            UnlockHero(heroes[0].id);
            crews[0].listHeroes[0] = (IDHeroes)heroes[0].id;
            SaveDataGroupCard();
        }
    }

    private static void RaiseUpdate(int id)
    {
        if (UpdateData != null)
            UpdateData(id);
    }

    private static bool IsWallet(int id, out USER_DATA key)
    {
        switch ((BaseDataUserID)id)
        {
            case BaseDataUserID.ID_COIN:
                key = USER_DATA.USER_DATA_COINS;
                return true;
            case BaseDataUserID.ID_GEM:
                key = USER_DATA.USER_DATA_GEM;
                return true;
            case BaseDataUserID.ID_STAMINA:
                key = USER_DATA.USER_DATA_CURRENT_STAMINA;
                return true;
            case BaseDataUserID.ID_EXP:
                key = USER_DATA.USER_DATA_PLAYER_EXP;
                return true;
            case BaseDataUserID.ID_LEVEL:
                key = USER_DATA.USER_DATA_LEVEL;
                return true;
        }
        // An out value must be set on every path; callers ignore it when false is returned.
        key = USER_DATA.USER_DATA_COINS;
        return false;
    }

    public int GetQuantityItem(int id)
    {
        USER_DATA wallet;
        if (IsWallet(id, out wallet))
            return Constant.GetInt(wallet);
        return PlayerPrefs.GetInt(string.Format(keyItem, id));
    }

    public void AddQuantityItem(int id, int amount)
    {
        // Exp is checked before IsWallet, which also maps it, so that added exp passes through
        // AddExp and can raise the level.
        if (id == (int)BaseDataUserID.ID_EXP)
        {
            AddExp(amount);
            return;
        }
        USER_DATA wallet;
        if (IsWallet(id, out wallet))
        {
            // Wallet ids return without RaiseUpdate(id); the static relay of Constant.UpdateInt
            // with -1 is the only notice from here.
            Constant.AddInt(wallet, amount);
            return;
        }
        // Other ids read their own ItemQuantity key, which starts at 0 when unset; 3 stored plus 2
        // saves 5, then listeners get that id.
        PlayerPrefs.SetInt(string.Format(keyItem, id), GetQuantityItem(id) + amount);
        RaiseUpdate(id);
    }

    public int coin { get { return GetQuantityItem((int)BaseDataUserID.ID_COIN); } }
    public int gem { get { return GetQuantityItem((int)BaseDataUserID.ID_GEM); } }
    public int stamina { get { return GetQuantityItem((int)BaseDataUserID.ID_STAMINA); } }
    public int commonKey { get { return GetQuantityItem((int)BaseDataUserID.ID_COMMON_KEY); } }
    public int mysteryKey { get { return GetQuantityItem((int)BaseDataUserID.ID_MYSTERY_KEY); } }

    public void AddCoin(int amount)
    {
        AddQuantityItem((int)BaseDataUserID.ID_COIN, amount);
    }

    public void AddGem(int amount)
    {
        AddQuantityItem((int)BaseDataUserID.ID_GEM, amount);
    }

    public void AddStamina(int amount)
    {
        AddQuantityItem((int)BaseDataUserID.ID_STAMINA, amount);
    }

    public void AddCommonKey(int amount)
    {
        AddQuantityItem((int)BaseDataUserID.ID_COMMON_KEY, amount);
    }

    public void AddMysteryKey(int amount)
    {
        AddQuantityItem((int)BaseDataUserID.ID_MYSTERY_KEY, amount);
    }

    /// <summary>
    /// Exp that reaches the next level's requirement raises the level, grants that level's reward
    /// and shows it.
    /// </summary>
    public void AddExp(int amount)
    {
        Constant.AddInt(USER_DATA.USER_DATA_PLAYER_EXP, amount);
        int[] require = GlobalDataManager.Instance._expRequireLvl;
        int level = Constant.GetInt(USER_DATA.USER_DATA_LEVEL);
        // require[level] is the exp total needed to leave that level, and exp is not reset, so one
        // gain can raise several levels: with require {10, 30}, level 0 and a total of 35 rise to
        // 1 and then 2. The loop stops at require.Length.
        while (level < require.Length && Constant.GetInt(USER_DATA.USER_DATA_PLAYER_EXP) >= require[level])
        {
            level++;
            Constant.SetInt(USER_DATA.USER_DATA_LEVEL, level);
            // The reward for reaching level n sits at index n-1, so listLevelUpReward needs an
            // entry for each entry of require.
            LevelUpRewardData reward = DataController.Instance.shopdataController.listLevelUpReward[level - 1];
            foreach (BaseItemReward item in reward.listReward)
                AddQuantityItem((int)item.id, item.quantity);
            foreach (IDHeroes hero in reward.listIdCharacter)
            {
                // Owned heroes are skipped, so a level reward does not add a second entry for the
                // same hero.
                if (!IsThisHeroUnlocked((int)hero))
                    UnlockHero((int)hero);
            }
            LevelUpShow.instance.ShowLevelUp(level);
        }
    }

    public int GetKey(typeOfChest chest)
    {
        // Any chest other than GOLD_CHEST uses mystery keys.
        return chest == typeOfChest.GOLD_CHEST ? commonKey : mysteryKey;
    }

    public void AddKeyFromChest(typeOfChest chest)
    {
        if (chest == typeOfChest.GOLD_CHEST)
            AddCommonKey(1);
        else
            AddMysteryKey(1);
    }

    public HeroesInventory GetHeroInventory(int id)
    {
        return listHeroes.Find(hero => hero.id == id);
    }

    public bool IsThisHeroUnlocked(int id)
    {
        return GetHeroInventory(id) != null;
    }

    /// <summary>
    /// The hero joins at the rarity level of its card's start rarity.
    /// </summary>
    public void UnlockHero(int id)
    {
        HeroesInventory hero = new HeroesInventory();
        hero.id = id;
        // HASH_ID_HEORES maps the hero id to its card position; a card starting at RARE (2) gives
        // levelRarity 3.
        hero.levelRarity = (int)DataController.Instance.shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[id]].theStartRarity + 1;
        listHeroes.Add(hero);
        SaveHero(hero);
    }

    public void SaveHero(HeroesInventory hero)
    {
        PlayerPrefs.SetString(string.Format(keyHero, hero.id), JsonUtility.ToJson(hero));
    }

    public int CurrentGroup
    {
        // Stored with default 0; GetCurrentHeroDeck indexes crews with it, so it must stay below
        // GroupNumber.
        get { return PlayerPrefs.GetInt(keyCurrentGroup, 0); }
        set { PlayerPrefs.SetInt(keyCurrentGroup, value); }
    }

    public HeroCrew GetCurrentHeroDeck()
    {
        return crews[CurrentGroup];
    }

    public void SaveDataGroupCard()
    {
        // All three crews are written together, so one call persists a change to any crew object.
        for (int i = 0; i < GroupNumber; i++)
            PlayerPrefs.SetString(string.Format(keyCrew, i), JsonUtility.ToJson(crews[i]));
    }

    public int idSkillBuilder
    {
        get { return PlayerPrefs.GetInt(keySkillBuilder, 0); }
        set { PlayerPrefs.SetInt(keySkillBuilder, value); }
    }

    public int GetStarLevel(string keyLevel)
    {
        // Stars are read by a key the caller builds, such as StringHelper.keyLevelId, and are 0
        // for a level with no stored stars.
        return PlayerPrefs.GetInt(keyLevel, 0);
    }
}
