/*
 * Exercises the lobby's core services through the loaded scene: the profile wallet and its reload,
 * level-ups from experience, pop-ups, SDK start-up, analytics gating and the regenerating counter
 * behind the video reward. SceneTest's constructor resets the host before each test. Each test
 * then drives the game with HostLoop frames, timed runs and clicks. It reads results back from
 * named UI objects, the profile or stored PlayerPrefs values. A HostLoop.Run of just over a second
 * follows most changes, so that time-driven updates run before labels are read.
 */
using System;
using System.Linq;
using System.Reflection;
using Caltezo;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyCoreTests : SceneTest
{
    [Fact]
    public void ProfileIsStoredOneWalletAndSurvivesReload()
    {
        ProfileUserController profile = LoadLobby();
        profile.AddCoin(500);
        profile.AddGem(20);
        profile.AddStamina(30);
        profile.AddCommonKey(2);
        profile.AddMysteryKey(1);
        profile.AddQuantityItem(LobbyContent.Sword, 3);
        // Runs a little over a second so the labels catch up; "Coins" and "Wallet Coins" must then
        // agree, showing both read the same balance.
        HostLoop.Run(1.1f);
        Assert.Equal("500", Find<Text>("Coins").text);
        Assert.Equal("500", Find<Text>("Wallet Coins").text);
        Assert.Equal("2", Find<Text>("Common Keys").text);

        // Writes 100 coins straight into the stored key, bypassing the profile; both labels then
        // showing 600 proves the UI follows the store rather than a copy held elsewhere.
        Constant.AddInt(USER_DATA.USER_DATA_COINS, 100);
        HostLoop.Run(1.1f);
        Assert.Equal("600", Find<Text>("Coins").text);
        Assert.Equal("600", Find<Text>("Wallet Coins").text);

        // Reloads from storage. Coins are 500 + 100 = 600. The expected stamina of 90 is the 30
        // added on top of the starting amount, so a new profile begins with 60. The warrior is
        // unlocked and leads the deck without being added, so a new profile has it by default.
        profile = LoadLobby();
        Assert.Equal(600, profile.coin);
        Assert.Equal(20, profile.gem);
        Assert.Equal(90, profile.stamina);
        Assert.Equal(2, profile.commonKey);
        Assert.Equal(1, profile.mysteryKey);
        Assert.Equal(3, profile.GetQuantityItem(LobbyContent.Sword));
        Assert.True(profile.IsThisHeroUnlocked((int)IDHeroes.WARRIOR));
        Assert.Equal(IDHeroes.WARRIOR, profile.GetCurrentHeroDeck().listHeroes[0]);
    }

    [Fact]
    public void ExpPastTheRequirementRaisesTheLevelGrantsAndShowsItAfterThePendingAnimation()
    {
        ProfileUserController profile = LoadLobby();
        // With isWillShowAnim set, the level-up board is held back until the flag clears.
        GameMannager.isWillShowAnim = true;
        // 40 experience leaves level 1 and 20 more (60 in all) reaches level 2, so the requirement
        // lies between 41 and 60.
        profile.AddExp(40);
        Assert.Equal(1, Constant.GetInt(USER_DATA.USER_DATA_LEVEL));
        profile.AddExp(20);
        Assert.Equal(2, Constant.GetInt(USER_DATA.USER_DATA_LEVEL));
        // Stamina 60 + 20 = 80 matches the "+ 20" bonus checked below. The 1000 coins and the
        // archer unlock come with the new level.
        Assert.Equal(80, profile.stamina);
        Assert.Equal(1000, profile.coin);
        Assert.True(profile.IsThisHeroUnlocked((int)IDHeroes.ARCHER));
        HostLoop.Frame();
        Assert.Null(Find<Transform>("board"));

        // Clearing the flag lets the very next frame open the board.
        GameMannager.isWillShowAnim = false;
        HostLoop.Frame();
        Assert.NotNull(Find<Transform>("board"));
        // The board opens before its Level text exists; that text appears only after about a
        // second.
        Assert.Null(Find<Text>("Level"));
        // Single fails unless exactly one image sits under Characters, here the newly unlocked
        // archer.
        Image avatar = Find<Transform>("Characters").GetComponentsInChildren<Image>().Single();
        Assert.Equal("Archer", avatar.sprite.name);
        HostLoop.Run(1.1f);
        Assert.Equal("2", Find<Text>("Level").text);
        Assert.Equal("+ 20", Find<Text>("Stamina Bonus").text);
    }

    [Fact]
    public void PopUpsAnswerAndOpenTheExchangeOrTheShop()
    {
        LoadLobby();
        PopUpManager.instance.ShowComfirm("Reward", "Get 30 Gems");
        Assert.Equal("Get 30 Gems", Find<Text>("Content").text);
        // One OK click both answers and closes the confirm pop-up.
        HostLoop.Click(Find<Button>("OK"));
        Assert.Null(Find<Text>("Content"));

        string answer = null;
        // The third argument runs on Yes and the fourth on No; each click also closes the pop-up.
        PopUpManager.instance.ShowAskQuestion("Update List", "Continue?", () => answer = "yes", () => answer = "no");
        Assert.Equal("Continue?", Find<Text>("Content").text);
        HostLoop.Click(Find<Button>("No"));
        Assert.Equal("no", answer);
        PopUpManager.instance.ShowAskQuestion("Update List", "Continue?", () => answer = "yes", () => answer = "no");
        HostLoop.Click(Find<Button>("Yes"));
        Assert.Equal("yes", answer);
        Assert.Null(Find<Text>("Content"));

        PopUpManager.instance.AskForExchangeStamina();
        Assert.Equal("120", Find<Text>("Value").text);
        PopUpManager.instance.AskForExchangeCoin();
        Assert.Equal("4750", Find<Text>("Value").text);
        PopUpManager.instance.AskForBuyGem();
        Assert.NotNull(Find<Transform>("Gem Window"));
    }

    [Fact]
    public void SdkStartsOnceAndAFirstInstallTurnsEventsOn()
    {
        LoadLobby();
        Assert.True(FB.IsInitialized);
        Assert.True(AppsFlyer.started);
        Assert.Equal(RocketConfig.Appflyer_Dev_Key, AppsFlyer.devKey);
        // Records the activation count so the repeated Init can be shown not to activate again.
        int activations = FB.activations;
        Context.Init();
        Assert.Equal(activations, FB.activations);

        // A new process: Context has not started yet and nothing is stored.
        typeof(Context).GetField("IsInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // With every stored key gone, Init treats the run as a first install, records install
        // version 10 and activates once more.
        PlayerPrefs.DeleteAll();
        Context.Init();
        Assert.Equal(10, DataManager.InstallVersion);
        Assert.Equal(activations + 1, FB.activations);
    }

    [Fact]
    public void AnalyticsSendOnlyForInstallVersionTenExceptTheLevelProperty()
    {
        LoadLobby();
        // Below install version 10 no events are logged, yet SetCurrentLevel still writes the
        // current_level user property.
        DataManager.InstallVersion = 3;
        Analytics.LogEndGameWin("3");
        Analytics.LogDailyLogin(2);
        Analytics.SetCurrentLevel("7");
        Assert.Empty(FirebaseAnalytics.loggedEvents);
        Assert.Empty(FB.loggedEvents);
        Assert.Equal("7", FirebaseAnalytics.userProperties["current_level"]);

        DataManager.InstallVersion = 10;
        Analytics.LogEndGameWin("3");
        Analytics.LogDailyLogin(2);
        Analytics.LogPurchase(1.99f, "USD", "gem_pack");
        Assert.Equal(new[] { "level_win_3", "daily_login", "inapp_purchase" }, FirebaseAnalytics.loggedEvents.Select(e => e.name));
        // The daily-login event carries the day number, 2, as a long.
        Assert.Equal(2L, FirebaseAnalytics.loggedEvents[1].parameters[0].value);
        Assert.Equal("lobby", FirebaseAnalytics.loggedEvents[2].parameters.Single(p => p.name == "af_screen").value);
        // The level-win name on this channel drops the level number that the other channel
        // appends.
        Assert.Equal(new[] { "level_win_", "fb_mobile_daily_login", "fb_mobile_purchase" }, FB.loggedEvents.Select(e => e.name));
        Assert.Equal("gem_pack", AppsFlyer.trackedEvents.Single().Value["af_content_id"]);
    }

    [Fact]
    public void CounterIsReadyWithoutAKeyThenCountsAndCallsBackEachPeriod()
    {
        // No "TestCounter" key is stored yet, so the counter counts as ready and fires on the
        // first frame with 1.
        int done = 0;
        TimeSpan shown = TimeSpan.Zero;
        CounterRegen counter = CounterRegen.CreateACounter("TestCounter", TimeSpan.FromMinutes(10), n => done += n, null);
        counter.CreateShowTime(left => shown = left);
        HostLoop.Frame();
        Assert.Equal(1, done);

        // Restarts the ten-minute wait, so the shown time falls just under 10 minutes and no
        // callback fires during the next second.
        counter.ResetTimeSpan();
        Assert.InRange(shown.TotalMinutes, 9.9, 10);
        HostLoop.Run(1.1f);
        Assert.Equal(1, done);

        // Stores a due time one second in the past as a DateTime binary string; the next update
        // fires the callback again and restarts the shown wait near 10 minutes.
        PlayerPrefs.SetString("TestCounter", (DateTime.Now - TimeSpan.FromSeconds(1)).ToBinary().ToString());
        HostLoop.Run(1.1f);
        Assert.Equal(2, done);
        Assert.InRange(shown.TotalMinutes, 9.9, 10);
    }

    [Fact]
    public void VideoRewardGrantsOnlyAFinishedVideoAndStartsTheCountdown()
    {
        ProfileUserController profile = LoadLobby();
        Button video = Find<Button>("Video Reward");
        Text time = Find<Text>("txtShowTime");
        Assert.Equal("Free", time.text);

        HostLoop.Click(video);
        // Clicking with no video ready grants nothing and only shows this message.
        Assert.Equal("Video reward is not ready now!", Find<Text>("Content").text);
        HostLoop.Run(1.1f);
        Assert.Equal("Free", time.text);

        // A skipped video leaves the label at Free and grants no gems or coins.
        AdmobAds.Instance.MakeRewardReadyForTest(ShowResult.Skipped);
        HostLoop.Click(video);
        HostLoop.Run(1.1f);
        Assert.Equal("Free", time.text);
        Assert.Equal(0, profile.gem + profile.coin);

        AdmobAds.Instance.MakeRewardReadyForTest(ShowResult.Finished);
        HostLoop.Click(video);
        // The reward is one of two outcomes, 30 gems or 7500 coins, each with its matching pop-up
        // text.
        Assert.True(profile.gem == 30 && Find<Text>("Content").text == "Get 30 Gems"
            || profile.coin == 7500 && Find<Text>("Content").text == "Get 7500 Coins");
        Assert.EndsWith("Until Free", time.text);
        Assert.StartsWith("00:1", time.text);
    }
}
