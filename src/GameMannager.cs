/*
 * Static fields carry lobby choices across scene loads, while claimed gifts, quest steps and the
 * tower level persist in PlayerPrefs under formatted keys. The readiness checks read the live
 * profile and shop data from DataController.Instance, so that instance must exist and DataConfig
 * must be built first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's shared state between screens and scenes: the chosen campaign level, the pending
/// animation flag, claimed daily gifts and process quest steps.
/// </summary>
public static class GameMannager
{
    public static RewardCampaign currentLevelReward;
    public static int currentLevelCampaignId;
    public static LevelDifficult levelDifficult;
    public static bool isWillShowAnim;
    public static bool IsHasNewHero;

    /// <summary>
    /// The key is filled with the quest id, so id 7 is stored under DailyQuestReceived7.
    /// </summary>
    private const string keyReceivedGift = "DailyQuestReceived{0}";
    /// <summary>
    /// The key is filled with the enum's name rather than its number, for example
    /// ProcessQuestIndexOPEN_GOLD_CHEST.
    /// </summary>
    private const string keyProcessQuest = "ProcessQuestIndex{0}";
    private const string keyTowerLevel = "TowerLevel";

    public static void LoadSceneWithLoading(string scene)
    {
        Context.LoadLevelAsyn(scene);
    }

    public static void SetReceivedGift(int id, bool isReceived)
    {
        PlayerPrefs.SetInt(string.Format(keyReceivedGift, id), isReceived ? 1 : 0);
    }

    public static bool IsReceivedGift(int id)
    {
        // A key that was never written reads 0, so an unclaimed gift returns false.
        return PlayerPrefs.GetInt(string.Format(keyReceivedGift, id)) == 1;
    }

    public static void AddNewIndexProcessQuest(DailyQuestTypeId type)
    {
        string key = string.Format(keyProcessQuest, type);
        // A missing key reads 0, so the first call stores 1.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
    }

    public static int GetIndexProcessQuest(DailyQuestTypeId type)
    {
        return PlayerPrefs.GetInt(string.Format(keyProcessQuest, type));
    }

    /// <summary>
    /// The tower's next level is affordable.
    /// </summary>
    public static bool IsAnyTowerAvaiToUpgrade()
    {
        List<int> levelCoin = DataController.Instance.shopdataController.towerUpgradeCoinCost.levelCoin;
        int towerLevel = PlayerPrefs.GetInt(keyTowerLevel);
        // The count check runs first, so levelCoin is never indexed past its end. With costs 100
        // and 250, level 1 and 300 coins gives true; level 2 gives false.
        return towerLevel < levelCoin.Count && DataController.Instance.userController.coin >= levelCoin[towerLevel];
    }

    public static bool IsAnyHeroesAvaiToLevelUp()
    {
        return AnyOwnedHero((data, hero) => DataController.Instance.userController.coin >= UpgradeController.PowerUpCost(data, hero));
    }

    /// <summary>
    /// A hero has a combo slot not yet applied whose item the player holds.
    /// </summary>
    public static bool IsAnyHeroesAvaiToEquipItem()
    {
        return AnyOwnedHero((data, hero) =>
        {
            for (int i = 0; i < hero.listComboSkillState.Count; i++)
            {
                // Slot i of the applied flags pairs with combo item i, and slots already applied
                // are skipped.
                if (!hero.listComboSkillState[i] && DataController.Instance.userController.GetQuantityItem(data.listComboItem[i].idItem) > 0)
                    return true;
            }
            return false;
        });
    }

    public static bool IsAnyHeroesAvaiToElvolve()
    {
        // A hero already at top rarity fails before its pieces are read; pieces are counted under
        // the hero's card id.
        return AnyOwnedHero((data, hero) => hero.levelRarity < UpgradeController.TopRarity
            && DataController.Instance.userController.GetQuantityItem(DataController.Instance.IdHeroToIdCard(hero.id)) >= UpgradeController.PieceRequire(hero.id, hero));
    }

    private static bool AnyOwnedHero(System.Func<ShopDataCharacter, HeroesInventory, bool> check)
    {
        foreach (HeroesInventory hero in DataController.Instance.userController.listHeroes)
        {
            // Stops at the first hero that passes. An empty roster gives false, and an owned id
            // missing from the map throws KeyNotFoundException.
            if (check(DataController.Instance.shopdataController.listDataHeroes[DataConfig.HASH_ID_HEORES[hero.id]], hero))
                return true;
        }
        return false;
    }
}
