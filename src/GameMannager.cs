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

    private const string keyReceivedGift = "DailyQuestReceived{0}";
    private const string keyProcessQuest = "ProcessQuestIndex{0}";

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
        return PlayerPrefs.GetInt(string.Format(keyReceivedGift, id)) == 1;
    }

    public static void AddNewIndexProcessQuest(DailyQuestTypeId type)
    {
        string key = string.Format(keyProcessQuest, type);
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
    }

    public static int GetIndexProcessQuest(DailyQuestTypeId type)
    {
        return PlayerPrefs.GetInt(string.Format(keyProcessQuest, type));
    }
}
