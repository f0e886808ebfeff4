/*
 * A serializable container of the lobby's content lists, read by other classes through
 * DataController's shopdataController.
 */
using System.Collections.Generic;

/// <summary>
/// The lobby's content: heroes, cards, items, chests, login days, quests, campaign and rewards.
/// </summary>
[System.Serializable]
public class ShopDataController
{
    public DailyDataElement[] listBeginLogin;
    public DailyDataElement[] listDaily;
    public DailyQuestData[] listDailyQuestDatas;
    public List<ProcessQuestDataManager> listProcessQuestDataManager = new List<ProcessQuestDataManager>();
    /// <summary>
    /// ProfileUserController loads saved heroes by these ids and grants the first entry to a
    /// profile with no saved hero.
    /// </summary>
    public List<ShopDataCharacter> listDataHeroes = new List<ShopDataCharacter>();
    public List<ShopDataCard> listDataCards = new List<ShopDataCard>();
    public List<ShopDataItem> listDataItems = new List<ShopDataItem>();
    public EvolutionBoard evolutionBoard = new EvolutionBoard();
    public List<ChapterCampaign> listChapterCampaign = new List<ChapterCampaign>();
    /// <summary>
    /// Entry n-1 is the reward that AddExp grants for reaching level n.
    /// </summary>
    public List<LevelUpRewardData> listLevelUpReward = new List<LevelUpRewardData>();
    public List<ChestData> listDataChest = new List<ChestData>();
    public TowerUpgradeCoinCost towerUpgradeCoinCost;
}
