/*
 * Exercises the card game's deck editor, upgrades, zone map, battle, shop exchange, bullet flight
 * and scene moves, reading saved values through Constant and the CardGameContent cards. Deck and
 * upgrade tests call CardGameContent.Load before adding cards, then load a scene and wait a frame
 * so its elements are built. Several tests check persistence by destroying or clearing the
 * in-memory state and loading it again. Timing matters in the battle tests, because mana grows
 * with the time passed to HostLoop.Run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CardGameTests : SceneTest
{
    /// <summary>
    /// Collection tiles and deck slots can show the same card, so inDeck chooses which one is
    /// meant. First throws if neither exists.
    /// </summary>
    private static CardElement Tile(Card card, bool inDeck)
    {
        return Object.FindObjectsOfType<CardElement>().First(e => e._card == card && e.isInDeck == inDeck);
    }

    private static Card[] Deck()
    {
        // Returns the card array of the currently selected deck, where index 3 is the slot named
        // Slot 4.
        return GlobalDataManager.Instance.GetCurrent().GroupsCard;
    }

    [Fact]
    public void DeckUsesRemovesSortsSwitchesAndSurvivesReload()
    {
        // Giant starts with no copies, so one is added to make it usable from the collection.
        CardGameContent.Load();
        CardGameContent.Giant.AddCard(1);
        Host.Load(CardGameScenes.CardSelect);
        HostLoop.Frame();
        Text sort = Find<Button>("Sort").GetComponentInChildren<Text>();
        Assert.Equal("By Arena", sort.text);

        CardElement giant = Tile(CardGameContent.Giant, false);
        HostLoop.Click(giant.GetComponent<Button>());
        Assert.Equal("Use", Find<Button>("Use").GetComponentInChildren<Text>().text);
        HostLoop.Click(Find<Button>("Use"));
        // A used card fills the first empty slot, index 3, and its collection tile fades to alpha
        // 0.
        Assert.Same(CardGameContent.Giant, Deck()[3]);
        Assert.Equal(0f, giant.GetComponent<CanvasGroup>().alpha);

        // Selecting a filled slot turns the same Use button into Remove.
        HostLoop.Click(Find<Button>("Slot 4"));
        Assert.Equal("Remove", Find<Button>("Use").GetComponentInChildren<Text>().text);
        HostLoop.Click(Find<Button>("Use"));
        Assert.Null(Deck()[3]);
        Assert.Equal(1f, giant.GetComponent<CanvasGroup>().alpha);

        // The sort button cycles By Arena, By Mana, By Rarity and then back to By Arena.
        HostLoop.Click(Find<Button>("Sort"));
        Assert.Equal("By Mana", sort.text);
        HostLoop.Click(Find<Button>("Sort"));
        Assert.Equal("By Rarity", sort.text);
        HostLoop.Click(Find<Button>("Sort"));
        Assert.Equal("By Arena", sort.text);

        HostLoop.Click(giant.GetComponent<Button>());
        HostLoop.Click(Find<Button>("Use"));
        // Each deck keeps its own slots, so Deck 2 shows Slot 4 empty while Deck 1 still holds
        // Giant.
        HostLoop.Click(Find<Button>("Deck 2"));
        Assert.Null(Find<CardElement>("Slot 4")._card);
        HostLoop.Click(Find<Button>("Deck 1"));
        Assert.Same(CardGameContent.Giant, Find<CardElement>("Slot 4")._card);

        // Destroying the data manager and reloading the scene proves the deck was saved, not just
        // kept in memory. Setting currentGroup to 1 reads the second deck, where slot 4 is still
        // empty.
        Object.DestroyImmediate(GlobalDataManager.Instance.gameObject);
        Host.Load(CardGameScenes.CardSelect);
        HostLoop.Frame();
        Assert.Same(CardGameContent.Giant, Deck()[3]);
        Assert.Same(CardGameContent.Knight, Deck()[0]);
        GlobalDataManager.Instance.currentGroup = 1;
        Assert.Null(Deck()[3]);
    }

    [Fact]
    public void UpgradeNeedsCopiesThenCoinsAndSurvivesRestart()
    {
        CardGameContent.Load();
        CardGameContent.Knight.AddCard(5);
        Host.Load(CardGameScenes.CardSelect);
        HostLoop.Frame();

        // Archer cannot be upgraded yet, so only Info is offered.
        HostLoop.Click(Tile(CardGameContent.Archer, true).GetComponent<Button>());
        Assert.False(Find<Button>("Upgrade") != null);
        Assert.NotNull(Find<Button>("Info"));

        HostLoop.Click(Tile(CardGameContent.Knight, true).GetComponent<Button>());
        // Knight starts with one copy and gets five more, making six. The first upgrade costs 100
        // coins, and without coins nothing changes.
        Assert.Equal("100", Find<Button>("Upgrade").GetComponentInChildren<Text>().text);
        HostLoop.Click(Find<Button>("Upgrade"));
        Assert.Equal(0, CardGameContent.Knight.Level());
        Assert.Equal(6, CardGameContent.Knight.numberCard());

        // With 150 coins the upgrade spends 2 copies (6 to 4) and 100 coins (150 to 50). The next
        // level shows 4/4 copies and costs 200.
        Constant.SetInt(USER_DATA.USER_DATA_COINS, 150);
        HostLoop.Click(Find<Button>("Upgrade"));
        Assert.Equal(1, CardGameContent.Knight.Level());
        Assert.Equal(4, CardGameContent.Knight.numberCard());
        Assert.Equal(50, Constant.GetInt(USER_DATA.USER_DATA_COINS));
        Assert.Equal("4/4", TextOf(Tile(CardGameContent.Knight, true), "numberCard"));
        HostLoop.Click(Tile(CardGameContent.Knight, true).GetComponent<Button>());
        Assert.Equal("200", Find<Button>("Upgrade").GetComponentInChildren<Text>().text);

        Constant.SetInt(USER_DATA.USER_DATA_COINS, 200);
        HostLoop.Click(Find<Button>("Upgrade"));
        Assert.Equal(0, CardGameContent.Knight.numberCard());
        // Once no copies are left, clicking Knight still works and shows Info.
        Assert.True(HostLoop.Click(Tile(CardGameContent.Knight, true).GetComponent<Button>()));
        Assert.NotNull(Find<Button>("Info"));

        // Clearing and reloading the content shows that level 2 and 0 copies were saved.
        CardGameContent.Clear();
        CardGameContent.Load();
        Assert.Equal(2, CardGameContent.Knight.Level());
        Assert.Equal(0, CardGameContent.Knight.numberCard());
    }

    [Fact]
    public void NewPlayerHasFullStaminaThenZoneSelectMovesOpensSelectsAndChecksStamina()
    {
        // A new player starts with 60 stamina, which is also the saved maximum.
        Host.Load(CardGameScenes.MainMenu);
        HostLoop.Frame();
        Assert.Equal("60", Find<Text>("Stamina").text);
        Assert.Equal(60, Constant.GetInt(USER_DATA.USER_DATA_MAX_STAMINA));
        HostLoop.Click(Find<Button>("Battle"));
        HostLoop.Frame();
        // Stamina is cut to 5 so that level 2 cannot be paid for at first.
        Constant.SetInt(USER_DATA.USER_DATA_CURRENT_STAMINA, 5);

        // Releasing the mouse over a zone moves the globe to that zone. The Left and Right buttons
        // show only where there is a neighbouring zone.
        HostLoop.ReleaseMouseOver(Find<ZoneOnScene>("Green Valley").gameObject);
        HostLoop.Frame();
        Assert.Equal("Green Valley", Find<Text>("Zone").text);
        Assert.Null(Find<Button>("Left"));
        HostLoop.Click(Find<Button>("Right"));
        Assert.Equal("Ice Land", Find<Text>("Zone").text);
        Assert.Null(Find<Button>("Right"));
        HostLoop.Click(Find<Button>("Left"));
        Assert.Equal("Green Valley", Find<Text>("Zone").text);

        Transform globe = Find<Transform>("Globe");
        // The zone name changes only after the globe has finished turning, which takes at most a
        // second, and Ice Land sits at 60 degrees.
        HostLoop.ReleaseMouseOver(Find<ZoneOnScene>("Ice Land").gameObject);
        HostLoop.Frame();
        Assert.Equal("Green Valley", Find<Text>("Zone").text);
        HostLoop.Run(1f);
        Assert.Equal("Ice Land", Find<Text>("Zone").text);
        Assert.Equal(60f, globe.eulerAngles.z, 1);

        // Level 2 costs 12 stamina and gives 350 coins. With 5 stamina, Play keeps the player on
        // zone select, and with exactly 12 it loads gameplay.
        HostLoop.Click(Find<Button>("Level 2"));
        Assert.Equal("12", Find<Text>("Stamina").text);
        Assert.Equal("350", Find<Text>("Coins").text);
        HostLoop.Click(Find<Button>("Play"));
        HostLoop.Frame();
        Assert.Equal(CardGameScenes.ZoneSelect, SceneManager.GetActiveScene().name);
        Constant.SetInt(USER_DATA.USER_DATA_CURRENT_STAMINA, 12);
        HostLoop.Click(Find<Button>("Play"));
        Assert.Equal(CardGameScenes.GamePlay, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BattleSpawnsByManaFightsWinsAndStoresThreeStars()
    {
        Host.Load(CardGameScenes.GamePlay);
        HostLoop.Frame();
        // The battle starts with two characters.
        Assert.Equal(2, Object.FindObjectsOfType<Character>().Length);

        Button knight = Find<Button>("Card 1"), spell = Find<Button>("Card 3"), mana = Find<Button>("Mana");
        // The knight cannot be cast with the starting mana, so no character is added.
        HostLoop.Click(knight);
        HostLoop.Frame();
        Assert.Equal(2, Object.FindObjectsOfType<Character>().Length);
        HostLoop.Run(3.5f);
        // After 3.5 seconds the spell card can be cast. The spell exists for one frame and is gone
        // after the next.
        Assert.True(HostLoop.Click(spell));
        Assert.NotNull(Object.FindObjectOfType<Spell>());
        HostLoop.Frame();
        Assert.Null(Object.FindObjectOfType<Spell>());

        HostLoop.Run(3.4f);
        // The mana button raises the mana level, and its next requirement reads 2.
        Assert.True(HostLoop.Click(mana));
        Assert.Equal("2", Find<Text>("RequireNumber").text);
        HostLoop.Run(5.5f);
        Assert.True(HostLoop.Click(knight));
        Assert.Equal(3, Object.FindObjectsOfType<Character>().Length);
        // The second knight click comes right after the first, when mana is spent, so no fourth
        // character appears.
        HostLoop.Click(knight);
        Assert.Equal(3, Object.FindObjectsOfType<Character>().Length);

        // Fifteen more seconds are enough for the player to win. A win gives 100 coins, 5 exp and
        // one to three Giant copies.
        HostLoop.Run(15f);
        Assert.True(GameManager.instance.isGameOver);
        Assert.Equal("+100", Find<Text>("Coins").text);
        Assert.NotNull(Find<Text>("Win"));
        Assert.Null(Find<Text>("Lose"));
        Assert.Equal(100, Constant.GetInt(USER_DATA.USER_DATA_COINS));
        Assert.Equal(5, Constant.GetInt(USER_DATA.USER_DATA_PLAYER_EXP));
        Assert.InRange(CardGameContent.Giant.numberCard(), 1, 3);

        HostLoop.Click(Find<Button>("Zones"));
        HostLoop.ReleaseMouseOver(Find<ZoneOnScene>("Green Valley").gameObject);
        HostLoop.Frame();
        Assert.Equal(CardGameScenes.ZoneSelect, SceneManager.GetActiveScene().name);
        // The won level shows every star on, while level 2, not yet played, shows its first star
        // off.
        Assert.All(Find<Transform>("Level 1").GetComponentsInChildren<Image>(), star => Assert.Equal("StarOn", star.sprite.name));
        Assert.Equal("StarOff", Find<Transform>("Level 2").GetComponentsInChildren<Image>()[0].sprite.name);
    }

    [Fact]
    public void CardLightsUpWhenManaReachesItsCost()
    {
        Host.Load(CardGameScenes.GamePlay);
        // After 7 seconds, the mana button takes CurrentMana to 1, and casting card 3 spends it
        // back to 0.
        HostLoop.Run(7f);
        Assert.True(HostLoop.Click(Find<Button>("Mana")));
        Assert.Equal(1f, ManaCounter.CurrentMana);
        Assert.True(HostLoop.Click(Find<Button>("Card 3")));
        Assert.Equal(0f, ManaCounter.CurrentMana);
    }

    [Fact]
    public void LostBattleGrantsNothingAndBackPausesAndResumes()
    {
        Host.Load(CardGameScenes.GamePlay);
        HostLoop.Frame();

        // Escape toggles pause by setting Time.timeScale to 0 and then back to 1, showing and
        // hiding the Paused text.
        HostLoop.PressKey(KeyCode.Escape);
        HostLoop.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find<Text>("Paused"));
        HostLoop.PressKey(KeyCode.Escape);
        HostLoop.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find<Text>("Paused"));

        // A forced loss gives no coins and leaves the first level of the first zone with 0 stars.
        GameManager.instance.GameOver(false);
        HostLoop.Run(5f);
        Assert.NotNull(Find<Text>("Lose"));
        Assert.Null(Find<Text>("Win"));
        Assert.Equal(0, Constant.GetInt(USER_DATA.USER_DATA_COINS));
        Assert.Equal(0, CardGameContent.Zones[0].StarOfLvl(0));
    }

    [Fact]
    public void GemExchangeGrantsToTheDailyLimitAndOpensTheShopWhenShort()
    {
        Host.Load(CardGameScenes.MainMenu);
        // With 25 gems, the first exchange costs 10 gems and gives 4750 coins, leaving 15. The
        // next exchange costs 20, so it fails and opens the shop instead.
        Constant.SetInt(USER_DATA.USER_DATA_GEM, 25);

        HostLoop.Click(Find<Button>("Buy Coins"));
        Assert.Equal("Today's Exchange :0/ 3", Find<Text>("Today").text);
        Assert.Equal("10", Find<Text>("Gems").text);
        HostLoop.Click(Find<Button>("Exchange"));
        Assert.Equal(4750, Constant.GetInt(USER_DATA.USER_DATA_COINS));
        Assert.Equal(15, Constant.GetInt(USER_DATA.USER_DATA_GEM));
        Assert.Equal("20", Find<Text>("Gems").text);
        HostLoop.Click(Find<Button>("Exchange"));
        Assert.Equal(15, Constant.GetInt(USER_DATA.USER_DATA_GEM));
        Assert.NotNull(Find<Transform>("Shop"));

        Constant.SetInt(USER_DATA.USER_DATA_GEM, 1000);
        // Three exchanges already made today reach the daily limit, so even 1000 gems buy nothing.
        Constant.SetInt(USER_DATA.USER_DATA_COIN_EXCHANGE_TIME, 3);
        HostLoop.Click(Find<Button>("Exchange"));
        Assert.Equal(1000, Constant.GetInt(USER_DATA.USER_DATA_GEM));

        // The stamina exchange shows 120, costs 10 gems (1000 to 990) and leaves stamina at 180.
        HostLoop.Click(Find<Button>("Buy Stamina"));
        Assert.Equal("120", Find<Text>("Value").text);
        HostLoop.Click(Find<Button>("Exchange"));
        Assert.Equal(180, Constant.GetInt(USER_DATA.USER_DATA_CURRENT_STAMINA));
        Assert.Equal(990, Constant.GetInt(USER_DATA.USER_DATA_GEM));
    }

    [Fact]
    public void BulletFliesItsArcThenCallsBackBloomsAndRecycles()
    {
        GameObject prefab = null;
        // Builds a bullet prefab with speed 2 and a Bloom prefab to spawn when it lands.
        HostLoop.Build(() =>
        {
            prefab = Host.Prefab("Bullet");
            Bullet b = prefab.AddComponent<Bullet>();
            b.Speed = 2f;
            Host.Set(b, "Bloom", Host.Prefab("Bloom"));
        });
        Bullet bullet = prefab.Spawn(Vector3.zero).GetComponent<Bullet>();
        bool done = false;
        bullet._onBulletComplete = () => done = true;
        // The flight from (0,0) to (4,0) arcs: after 1 second the bullet is about 3 units up and
        // not done. By 2.2 seconds it has landed, called back, been deactivated, and left a bloom
        // near x = 4.
        bullet.Init(Vector2.zero, new Vector2(4f, 0f));

        HostLoop.Run(1f, 0.05f);
        Assert.Equal(3f, bullet.transform.position.y, 1);
        Assert.False(done);
        HostLoop.Run(1.2f, 0.05f);
        Assert.True(done);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Equal(4f, Find<Transform>("Bloom(Clone)").position.x, 0);
    }

    [Fact]
    public void SceneMoveAndBackAndTheIntLabelFollows()
    {
        Host.Load(CardGameScenes.MainMenu);
        Text coins = Find<Text>("Coins");
        // The coin label updates as soon as the saved value changes, without a scene reload.
        Constant.AddInt(USER_DATA.USER_DATA_COINS, 50);
        Assert.Equal("50", coins.text);

        HostLoop.Click(Find<Button>("Deck"));
        Assert.Equal(CardGameScenes.CardSelect, SceneManager.GetActiveScene().name);
        // Escape from card select goes back to the main menu, which shows the same coin count.
        HostLoop.PressKey(KeyCode.Escape);
        HostLoop.Frame();
        Assert.Equal(CardGameScenes.MainMenu, SceneManager.GetActiveScene().name);
        Assert.Equal("50", Find<Text>("Coins").text);
    }
}
