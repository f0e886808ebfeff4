/*
 * Checks the lobby's reward screens: the first-week strip, the daily-login calendar, daily quests
 * and staged process quests. Each test sets up state through stored keys, namely the login dates
 * written by SetLoginDates and day counters such as BeginDailyLoginDayLog and DailyLoginDayLog. It
 * then starts the lobby and inspects rows found with FindObjectsOfType. Part reads named children
 * inside a row, so hidden markers like receivedObj and getObj can be checked as well as visible
 * text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyRewardTests : SceneTest
{
    /// <summary>
    /// Searches inactive children too; First throws if no child has the name.
    /// </summary>
    private static T Part<T>(Component row, string name) where T : Component
    {
        return row.GetComponentsInChildren<T>(true).First(c => c.name == name);
    }

    [Fact]
    public void LoginScreensOpenOnceADayAndTheStripOnlyWhileItHasDays()
    {
        // StartLobby without SetLoginDates means no login date is stored, so the first-week screen
        // opens.
        StartLobby();
        Assert.NotNull(Find<Transform>("First Week"));
        HostLoop.Click(Find<Button>("Collect"));

        ProfileUserController profile = StartLobby();
        Assert.Null(Find<Transform>("First Week"));
        Assert.Null(Find<Transform>("Daily Login"));
        // The expected 1500 is two grants: 500 matches the first-week day-one coins checked in the
        // next test, and the other 1000 comes with the Collect click.
        Assert.Equal(500 + 1000, profile.coin);

        // Dating the last logins to yesterday makes both login screens open again.
        SetLoginDates(System.DateTime.Today.AddDays(-1));
        StartLobby();
        Assert.NotNull(Find<Transform>("First Week"));
        Assert.NotNull(Find<Transform>("Daily Login"));

        // A first-week day count of 7 means the strip has no days left, so only Daily Login opens.
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", 7);
        SetLoginDates(System.DateTime.Today.AddDays(-1));
        StartLobby();
        Assert.Null(Find<Transform>("First Week"));
        Assert.NotNull(Find<Transform>("Daily Login"));
    }

    [Fact]
    public void FirstWeekGrantsTheStoredDayGreysThePastAndMovesOn()
    {
        ProfileUserController profile = StartLobby();
        BeginDayElement[] days = Object.FindObjectsOfType<BeginDayElement>();
        Assert.Equal(7, days.Length);
        Assert.Equal("Day 3", Part<Text>(days[2], "txtDayName").text);
        // Day 3 shows its card-bonus amount and hides the base amount.
        Assert.True(Part<Text>(days[2], "txtAmountCardBonus").gameObject.activeSelf);
        Assert.False(Part<Text>(days[2], "txtAmountBaseBonus").gameObject.activeSelf);
        // Opening the strip grants day one's 500 coins without a click and advances the stored day
        // to 1.
        Assert.Equal(500, profile.coin);
        Assert.Equal(1, PlayerPrefs.GetInt("BeginDailyLoginDayLog"));

        SetLoginDates(System.DateTime.Today.AddDays(-1));
        profile = StartLobby();
        days = Object.FindObjectsOfType<BeginDayElement>();
        Assert.Equal(20, profile.gem);
        // Past days are greyed through a material named Gray; day 3 has no material and its getObj
        // marker stays hidden.
        Assert.Equal("Gray", Part<Image>(days[0], "imgBaseData").material.name);
        Assert.Null(Part<Image>(days[2], "imgBaseData").material);
        Assert.False(Part<Transform>(days[2], "getObj").gameObject.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("BeginDailyLoginDayLog"));
    }

    [Fact]
    public void DailyLoginCollectsTodayOnceAndWrapsAfterTheLastDay()
    {
        // Day counter 2 makes the third entry today: the second shows as received, the third glows
        // and the fourth is still open.
        PlayerPrefs.SetInt("DailyLoginDayLog", 2);
        ProfileUserController profile = StartLobby();
        DailyElement[] days = Object.FindObjectsOfType<DailyElement>();
        Assert.True(Part<Transform>(days[1], "receivedObj").gameObject.activeSelf);
        Assert.True(Part<Transform>(days[2], "glowObj").gameObject.activeSelf);
        Assert.False(Part<Transform>(days[3], "receivedObj").gameObject.activeSelf);

        HostLoop.Click(Find<Button>("Collect"));
        // Collecting today's entry grants 5 archer cards, marks it received, removes the Collect
        // button and advances the counter to 3.
        Assert.Equal(5, profile.GetQuantityItem(LobbyContent.ArcherCard));
        Assert.True(Part<Transform>(days[2], "receivedObj").gameObject.activeSelf);
        Assert.Null(Find<Button>("Collect"));
        Assert.Equal(3, PlayerPrefs.GetInt("DailyLoginDayLog"));

        // Counter 6 is the last of the days. Collecting grants 7000 coins on top of the first-week
        // 500 and wraps the counter to 0.
        PlayerPrefs.SetInt("DailyLoginDayLog", 6);
        SetLoginDates(System.DateTime.Today.AddDays(-1));
        profile = StartLobby();
        HostLoop.Click(Find<Button>("Collect"));
        Assert.Equal(500 + 7000, profile.coin);
        Assert.Equal(0, PlayerPrefs.GetInt("DailyLoginDayLog"));
    }

    [Fact]
    public void DailyQuestsShowProgressClaimSortAndNotify()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Daily Quests");
        DailyQuestUIElement[] rows = Object.FindObjectsOfType<DailyQuestUIElement>();
        Assert.Equal("Open a gold chest", Part<Text>(rows[0], "txtDescription").text);
        Assert.Equal("1000", Part<Text>(rows[0], "txtAmount").text);
        // The first row starts at no progress, so nothing can be completed and no quest notice
        // shows.
        Assert.Equal("Process : 0/1", Part<Text>(rows[0], "Label").text);
        Assert.False(Find<Button>("Complete All").interactable);
        Assert.Null(Find<Transform>("Quest Notice"));

        // Quest progress is kept as item quantities keyed by the quest type id.
        profile.AddQuantityItem((int)DailyQuestTypeId.OPEN_MYSTERY_CHEST, 1);
        // Reloading the lobby lets it see the new progress and raise the notice; opening the
        // screen clears it.
        Host.Load(LobbyScene.Name);
        HostLoop.Frame();
        Assert.NotNull(Find<Transform>("Quest Notice"));
        HostLoop.Click(Find<Button>("Open Daily Quests"));
        Assert.Null(Find<Transform>("Quest Notice"));
        HostLoop.Frame();
        profile = DataController.Instance.userController;
        rows = Object.FindObjectsOfType<DailyQuestUIElement>();
        // The claimable row is sorted to the top of its parent.
        Assert.Equal(0, rows[1].transform.GetSiblingIndex());
        Button claim = Part<Button>(rows[1], "Complete");
        Assert.Equal("Claim", Part<Text>(rows[1], "Label").text);
        HostLoop.Click(claim);
        // Claiming grants 10 gems, counts one completed daily quest and hides the row.
        Assert.Equal(10, profile.gem);
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.COMPLETE_DAILY_QUEST));
        Assert.False(rows[1].gameObject.activeSelf);

        profile.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 3);
        LoadLobbyAndOpen("Daily Quests");
        // With gold-chest progress added, Complete All becomes clickable.
        Assert.True(Find<Button>("Complete All").interactable);
    }

    [Fact]
    public void ProcessQuestClaimsStepByStepUntilReceived()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Process Quests");
        ProcessQuestElement gold = Object.FindObjectsOfType<ProcessQuestElement>()[0];
        Assert.Equal("Process : 0/1", Part<Text>(gold, "Label").text);
        Assert.False(Part<Button>(gold, "Claim").interactable);

        profile.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 1);
        // Closing and reopening the screen refreshes the row so the claim becomes available.
        HostLoop.Click(Find<Button>("Close"));
        HostLoop.Click(Find<Button>("Open Process Quests"));
        Assert.Equal("Claim", Part<Text>(gold, "Label").text);
        HostLoop.Click(Part<Button>(gold, "Claim"));
        // The first stage grants 5 gems and a mage card, then the row moves to a goal of 5 with
        // its next reward text, trailing space included.
        Assert.Equal(5, profile.gem);
        Assert.Equal(1, profile.GetQuantityItem(LobbyContent.MageCard));
        Assert.Equal("Process : 1/5", Part<Text>(gold, "Label").text);
        Assert.Equal("x25 x5 ", Part<Text>(gold, "txtReward").text);

        profile.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 4);
        HostLoop.Click(Find<Button>("Close"));
        HostLoop.Click(Find<Button>("Open Process Quests"));
        HostLoop.Click(Part<Button>(gold, "Claim"));
        // Four more chests complete the stage: 5 + 25 = 30 gems, and the row switches to its
        // received marker with Claim hidden.
        Assert.Equal(30, profile.gem);
        Assert.True(Part<Transform>(gold, "receivedObj").gameObject.activeSelf);
        Assert.False(Part<Button>(gold, "Claim").gameObject.activeSelf);
    }
}
