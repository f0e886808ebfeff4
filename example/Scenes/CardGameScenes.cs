using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The card game's scenes: the menu, the deck (card select), the zone select and the battle. Each
/// carries the GlobalDataManager, which keeps the first one across scenes.
/// </summary>
public static class CardGameScenes
{
    public const string MainMenu = "MainMenu";
    public const string CardSelect = "CardSelect";
    public const string ZoneSelect = "ZoneSelect";
    public const string GamePlay = "GamePlay";

    public static GlobalDataManager GlobalData()
    {
        // Load must run first, because every CardGameContent field read below is null until it
        // has.
        CardGameContent.Load();
        GlobalDataManager data = Host.Add<GlobalDataManager>("GlobalData");
        data.AllCard = CardGameContent.AllCards;
        // There are five deck slots with the last two empty. That is the same count as the deck
        // tiles in BuildCardSelect and the card slots in BuildGamePlay.
        Host.Set(data, "DefaultCharacters", new[] { CardGameContent.Knight, CardGameContent.Archer, CardGameContent.SlowTime, null, null });
        Host.Set(data, "_number", CardGameContent.ManaDigits);
        Host.Set(data, "_UpgradeBoard", CardGameContent.UpgradeBoard);
        Host.Set(data, "NormalZone", CardGameContent.Zones);
        // Each exchange has three amounts. The two VIP arrays below have as many entries as
        // VipGemRequire.
        Host.Set(data, "_exchangeToCoin", new[] { 10, 20, 40 });
        Host.Set(data, "_exchangeToStamina", new[] { 10, 20, 40 });
        Host.Set(data, "VipGemRequire", new[] { 0, 100 });
        Host.Set(data, "levelExpRequire", new[] { 0, 50, 120, 250, 500 });
        Host.Set(data, "_exchCoinRelatViplvlArr", new[] { 3, 5 });
        Host.Set(data, "_exchStamiRelatViplvlArr", new[] { 3, 5 });

        // The exchange and shop panels are children of the GlobalData object, so they are
        // destroyed along with it.
        GameObject exchange = Host.Object("Exchange", data.transform);
        Host.Set(data, "_ExchangeObj", exchange);
        Host.Set(data, "_content", Host.Label("Question", exchange.transform));
        Host.Set(data, "TodayExchange", Host.Label("Today", exchange.transform));
        Host.Set(data, "GemShow", Host.Label("Gems", exchange.transform));
        Host.Set(data, "ExchangeValueShow", Host.Label("Value", exchange.transform));
        Host.Set(data, "_unitImage", Host.Add<Image>("Unit", exchange.transform));
        // This is bound to this data object, which owns the Exchange panel. The menu buttons
        // instead read Instance when clicked.
        Host.Button("Exchange", exchange.transform, data.ClickedExchange);
        Host.Button("Close", exchange.transform, () => exchange.SetActive(false));
        // The panel starts hidden, and its Close button hides it again.
        exchange.SetActive(false);
        GameObject shop = Host.Object("Shop", data.transform);
        Host.Set(data, "Shopper", shop);
        shop.SetActive(false);
        Host.Fill(data);
        return data;
    }

    public static void BuildMainMenu()
    {
        Host.Add<Camera>("Main Camera");
        GlobalData();
        Host.Add<MainMenuManager>("MainMenu");
        Transform canvas = Host.Add<Canvas>("Canvas").transform;
        ShowInt("Coins", canvas, USER_DATA.USER_DATA_COINS);
        ShowInt("Gems", canvas, USER_DATA.USER_DATA_GEM);
        ShowInt("Stamina", canvas, USER_DATA.USER_DATA_CURRENT_STAMINA);
        // Instance is read at click time. So the click reaches the kept GlobalDataManager even
        // when the one built above is not the one kept.
        Host.Button("Buy Coins", canvas, () => GlobalDataManager.Instance.ShowExchange(UnitExchange.Coin));
        Host.Button("Buy Stamina", canvas, () => GlobalDataManager.Instance.ShowExchange(UnitExchange.Stamina));
        Move("Deck", canvas, CardSelect);
        Move("Battle", canvas, ZoneSelect);
    }

    public static void BuildCardSelect()
    {
        Host.Add<Camera>("Main Camera");
        GlobalData();
        Host.Add<CardSelectManager>("CardSelect");
        Transform canvas = Host.Add<Canvas>("Canvas").transform;

        CardSelector selector = Host.Add<CardSelector>("Selector", canvas);
        selector.gameObject.AddComponent<Animation>();
        RectTransform collection = (RectTransform)Host.Object("Collection", selector.transform).transform;
        GridLayoutGroup grid = collection.gameObject.AddComponent<GridLayoutGroup>();
        grid.constraintCount = 4;
        RectTransform deck = (RectTransform)Host.Object("Deck", selector.transform).transform;
        CardElement[] deckTiles = new CardElement[5];
        for (int i = 0; i < deckTiles.Length; i++)
            deckTiles[i] = CardTile(Host.Object("Slot " + (i + 1), deck), true);
        GameObject[] selected = new GameObject[GlobalDataManager.GroupNumber];
        for (int i = 0; i < selected.Length; i++)
        {
            // The index is copied because the lambda captures the loop variable itself. Without
            // the copy, every button would call ChangeDeck with GroupNumber.
            int group = i;
            selected[i] = Host.Object("Selected", Host.Button("Deck " + (i + 1), canvas, () => selector.ChangeDeck(group)).transform);
        }
        Host.Set(selector, "CardCollectionSlotter", collection);
        Host.Set(selector, "CardDeckSlotter", deck);
        Host.Set(selector, "Slot", Host.Prefab("Slot").transform);
        Host.Set(selector, "_cardElement", CardTile(Host.Prefab("Card"), false));
        Host.Set(selector, "DeckCardList", deckTiles);
        Host.Set(selector, "SwapDeckBtns", selected);
        Host.Set(selector, "_SortText", Host.Button("Sort", canvas, selector.SortListCard).GetComponentInChildren<Text>());
        Host.Set(selector, "_GridCollection", grid);
        Host.Set(selector, "_CollectionTransform", collection);
        Host.Set(selector, "On", "On");
        Host.Set(selector, "Off", "Off");

        CardChooser chooser = Host.Add<CardChooser>("Chooser", canvas);
        CanvasGroup popup = chooser.gameObject.AddComponent<CanvasGroup>();
        // The chooser stays active but starts invisible and ignores input, instead of being
        // deactivated.
        popup.alpha = 0;
        popup.interactable = false;
        Button use = Host.Button("Use", chooser.transform);
        Button upgrade = Host.Button("Upgrade", chooser.transform);
        Host.Set(chooser, "UseBtn", use.gameObject);
        Host.Set(chooser, "UseText", use.GetComponentInChildren<Text>());
        Host.Set(chooser, "InforBtn", Host.Button("Info", chooser.transform).gameObject);
        Host.Set(chooser, "UpgradeBtn", upgrade.gameObject);
        Host.Set(chooser, "UpgradeText", upgrade.GetComponentInChildren<Text>());
        Host.Set(chooser, "_rec", chooser.transform);
        Host.Set(chooser, "CollectionTrans", collection);
        Host.Set(chooser, "DeckTrans", deck);
        Host.Set(chooser, "DeckRecMask", deck);
        Host.Set(chooser, "ScrollCollectionCard", collection);
        Host.Fill(chooser);
    }

    public static void BuildZoneSelect()
    {
        Host.Add<Camera>("Main Camera");
        GlobalData();
        LevelSelectManager manager = Host.Add<LevelSelectManager>("ZoneSelect");
        Transform canvas = Host.Add<Canvas>("Canvas").transform;
        GameObject book = Host.Object("Book", canvas);
        RectTransform levels = (RectTransform)Host.Object("Levels", book.transform).transform;
        Sprite starOn = new Sprite("StarOn"), starOff = new Sprite("StarOff");
        // There are three level items, one per level of a zone in CardGameContent, each with three
        // stars.
        for (int i = 0; i < 3; i++)
        {
            LevelItemList item = Host.Add<LevelItemList>("Level " + (i + 1), levels);
            item.gameObject.AddComponent<Button>();
            Transform stars = Host.Object("Stars", item.transform).transform;
            for (int s = 0; s < 3; s++)
                Host.Add<Image>("Star", stars);
            Host.Set(item, "_starPanel", stars);
            Host.Set(item, "StarOn", starOn);
            Host.Set(item, "StarOff", starOff);
            Host.Fill(item);
        }
        Host.Set(manager, "Book", book);
        Host.Set(manager, "_LvlPanel", levels);
        Host.Set(manager, "_chapterName", Host.Label("Zone", book.transform));
        Host.Set(manager, "ExpGain", Host.Label("Stamina", book.transform));
        Host.Set(manager, "CoinGain", Host.Label("Coins", book.transform));
        Host.Set(manager, "_rewardCard", Host.Add<Image>("Reward", book.transform));
        Host.Set(manager, "LeftMove", Host.Button("Left", book.transform));
        Host.Set(manager, "RightMove", Host.Button("Right", book.transform));
        Host.Button("Play", book.transform, manager.GoToGamePlay);
        Host.Fill(manager);
        // The book is hidden only after Fill, so it starts closed.
        book.SetActive(false);

        Transform globe = Host.Object("Globe").transform;
        for (int z = 0; z < CardGameContent.Zones.Length; z++)
        {
            ZoneOnScene zone = Host.Add<ZoneOnScene>(CardGameContent.Zones[z].nameOfZone, globe);
            zone.gameObject.AddComponent<BoxCollider2D>();
            // Zones sit on a circle of radius 3, starting at the top and stepping 60 degrees
            // clockwise. Zone 0 is at (0, 3) and zone 1 at about (2.6, 1.5). A seventh zone would
            // land on zone 0's spot.
            float angle = (90f - 60f * z) * Mathf.Deg2Rad;
            zone.transform.localPosition = new Vector3(3f * Mathf.Cos(angle), 3f * Mathf.Sin(angle), 0f);
            Host.Set(zone, "RotateObject", globe);
        }
    }

    public static void BuildGamePlay()
    {
        Host.Add<Camera>("Main Camera");
        GlobalDataManager data = GlobalData();
        // Started alone, no level is chosen yet: the first zone's level, the first on a new world,
        // as the zone select would choose. The kept GlobalDataManager, if any, is the one read.
        GlobalDataManager kept = GlobalDataManager.Instance != null ? GlobalDataManager.Instance : data;
        if (kept.GetCurrentLevel == null)
            kept.GetCurrentLevel = CardGameContent.Zones[0].GetCurrentLv;
        GameManager game = Host.Add<GameManager>("GamePlay");
        PrefabManager prefabs = game.gameObject.AddComponent<PrefabManager>();
        GameObject unit = Host.Prefab("Character");
        Host.Set(unit.AddComponent<Character>(), "_healthBar", HealthBar("Health", unit.transform));
        GameObject spell = Host.Prefab("Spell");
        spell.AddComponent<Spell>();
        Host.Set(prefabs, "_prefabs", new[] { unit, spell });
        Host.Set(game, "TowerCard", CardGameContent.Tower);
        Host.Set(game, "enemyTowerCard", CardGameContent.EnemyTower);
        Transform spawner = Host.Object("Spawner").transform;
        // The player's spawner is on the left at x = -6 and the enemy tower on the right at x = 6.
        // This matches LeftHB for the player tower and RightHB for the enemy.
        spawner.position = new Vector3(-6f, 0f, 0f);
        Host.Set(game, "Spawner", spawner);
        Transform enemyTower = Host.Object("Enemy Tower Position").transform;
        enemyTower.position = new Vector3(6f, 0f, 0f);
        Host.Set(game, "EnemyTowerPos", enemyTower);

        Transform canvas = Host.Add<Canvas>("Canvas").transform;
        Host.Set(game, "LeftHB", HealthBar("Player Tower", canvas));
        Host.Set(game, "RightHB", HealthBar("Enemy Tower", canvas));
        GameObject over = Host.Object("Game Over", canvas);
        Host.Set(game, "PanelOver", over);
        Host.Set(game, "Win", Host.Label("Win", over.transform, "Victory").gameObject);
        Host.Set(game, "Lose", Host.Label("Lose", over.transform, "Defeat").gameObject);
        Host.Set(game, "CoinGain", Host.Label("Coins", over.transform));
        Host.Set(game, "ExpGain", Host.Label("Exp", over.transform));
        Host.Set(game, "RewardCard", Host.Add<Image>("Reward", over.transform));
        Host.Set(game, "RewardText", Host.Label("Reward Count", over.transform));
        Move("Zones", over.transform, ZoneSelect);
        Host.Set(game, "PausePanel", Host.Label("Paused", canvas, "Paused").gameObject);
        Host.Fill(game);
        // The panel is hidden after Fill. Its Zones button leads back to the zone select.
        over.SetActive(false);

        ManaCounter mana = Host.Add<ManaCounter>("Mana", canvas);
        mana.gameObject.AddComponent<Button>();
        Host.Fill(mana);
        Transform slots = Host.Object("Cards", canvas).transform;
        // There are five card slots, one per deck slot.
        for (int i = 0; i < 5; i++)
        {
            CardSpawn slot = Host.Add<CardSpawn>("Card " + (i + 1), slots);
            slot.gameObject.AddComponent<Button>();
            slot.gameObject.AddComponent<CanvasGroup>();
            Host.Fill(slot);
        }
    }

    /// <summary>
    /// isInDeck is true for the five deck slots and false for the collection's card prefab.
    /// </summary>
    private static CardElement CardTile(GameObject tile, bool isInDeck)
    {
        tile.AddComponent<Button>();
        tile.AddComponent<CanvasGroup>();
        CardElement element = tile.AddComponent<CardElement>();
        element.isInDeck = isInDeck;
        return Host.Fill(element);
    }

    private static HealthBar HealthBar(string name, Transform parent)
    {
        HealthBar bar = Host.Add<HealthBar>(name, parent);
        Host.Set(bar, "_filler", Host.Add<SpriteRenderer>("Filler", bar.transform).transform);
        return bar;
    }

    private static void ShowInt(string name, Transform parent, USER_DATA type)
    {
        Host.Label(name, parent).gameObject.AddComponent<UIShowInt>().typeData = type;
    }

    private static void Move(string name, Transform parent, string scene)
    {
        Host.Set(Host.Button(name, parent).gameObject.AddComponent<SceneMove>(), "SceneName", scene);
    }
}
