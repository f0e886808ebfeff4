/*
 * Builds the lobby scene in code: a camera, the data controller with its shop and picture content,
 * the two event managers, and one canvas. The canvas holds the wallet labels, the level-up popup,
 * a video reward button, one closed panel per screen, the gem shop and the pop-up manager. Build
 * runs these steps in a fixed order because later steps look up earlier objects by name under the
 * canvas. The notice dots find each screen's "Open" button, and the pop-up manager finds the First
 * Week and Daily Login panels. Each screen is a view component wired to a prefab row or element
 * plus its buttons and labels, with a controller added beside it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby: its data, events and dialogs, the wallet labels, the level-up popup and the video
/// reward, then each screen.
/// </summary>
public static class LobbyScene
{
    public const string Name = "Lobby";

    /// <summary>
    /// The step order matters: screen builders must run before anything that calls Find on their
    /// Open button, and PopUps must come after FirstWeekLogin and DailyLogin because it finds their
    /// panels by name.
    /// </summary>
    public static void Build()
    {
        Host.Add<Camera>("Main Camera");
        // Kept so the shop can still be attached to this scene's GlobalDataManager when no earlier
        // instance exists.
        GlobalDataManager globalData = CardGameScenes.GlobalData();
        DataController data = Host.Add<DataController>("DataController");
        data.shopdataController = LobbyContent.Shop();
        data.dataResource = LobbyContent.Pictures();
        // Two four-entry tables passed to the data controller under the names "pieceToGetUnit" and
        // "baseCoinCostUpgradeSkill", with values rising by 10 and by 100 per entry.
        Host.Set(data, "pieceToGetUnit", new[] { 10, 20, 30, 40 });
        Host.Set(data, "baseCoinCostUpgradeSkill", new[] { 100, 200, 300, 400 });
        Host.Add<EventMainMenuManager>("EventMainMenu");
        Host.Add<EventBuildUpManager>("EventBuildUp");
        Transform canvas = Host.Add<Canvas>("Canvas").transform;

        // Each of these labels shows one BaseDataUserID value; Experience and Level get no label
        // here.
        BaseData("Coins", canvas, BaseDataUserID.ID_COIN);
        BaseData("Gems", canvas, BaseDataUserID.ID_GEM);
        BaseData("Stamina", canvas, BaseDataUserID.ID_STAMINA);
        BaseData("Common Keys", canvas, BaseDataUserID.ID_COMMON_KEY);
        BaseData("Mystery Keys", canvas, BaseDataUserID.ID_MYSTERY_KEY);
        // This label is keyed by USER_DATA.USER_DATA_COINS, not by BaseDataUserID, so it reads
        // coins through a different enum from the "Coins" label above.
        Host.Label("Wallet Coins", canvas).gameObject.AddComponent<UIShowInt>().typeData = USER_DATA.USER_DATA_COINS;

        LevelUpShow levelUp = Host.Add<LevelUpShow>("Level Up", canvas);
        // The level text, the three bonus labels and the character parent all sit under this board
        // child, which LevelUpShow receives as "board".
        GameObject board = Host.Object("board", levelUp.transform);
        Host.Set(levelUp, "board", board);
        Host.Set(levelUp, "txtLevel", Host.Label("Level", board.transform));
        Host.Set(levelUp, "staminaBonus", Host.Label("Stamina Bonus", board.transform));
        Host.Set(levelUp, "coinBonus", Host.Label("Coin Bonus", board.transform));
        Host.Set(levelUp, "gemBonus", Host.Label("Gem Bonus", board.transform));
        Host.Set(levelUp, "parentCharacterShow", Host.Object("Characters", board.transform).transform);
        // The character entry is a prefab with an Image, given to LevelUpShow as "characterObject"
        // and placed under "Characters".
        Host.Set(levelUp, "characterObject", Host.Prefab("Character").AddComponent<Image>());
        Host.Set(levelUp, "skeletonGraphic", Host.Add<Spine.Unity.SkeletonGraphic>("Animation", board.transform));
        Host.Fill(levelUp);

        // The reward component goes on the button's own GameObject, so it shares that object with
        // the Button.
        LobbyVideoRewardButton video = Host.Button("Video Reward", canvas).gameObject.AddComponent<LobbyVideoRewardButton>();
        Host.Fill(video);

        // First Week and Daily Login are built without Open buttons, so the lobby has to show
        // those two panels itself.
        FirstWeekLogin(canvas);
        DailyLogin(canvas);
        DailyQuests(canvas);
        ProcessQuests(canvas);
        Market(canvas);
        Chests(canvas);
        Inventory(canvas);
        Campaign(canvas);
        HeroDeck(canvas);
        HeroUpgrade(canvas);
        // The special offer below reads packs[4], so GemPacks must return at least five packs or
        // that line throws IndexOutOfRangeException.
        GemData[] packs = LobbyContent.GemPacks();
        // The GlobalDataManager kept from an earlier scene is the one that stays, so the shop it
        // opens is this lobby's.
        Host.Set(GlobalDataManager.Instance != null ? GlobalDataManager.Instance : globalData, "Shopper", GemShop(canvas, packs));
        // The special offer uses the fifth gem pack, the same data the gem shop lists.
        SpecialOffer(canvas, packs[4]);
        // PopUps comes last because it finds the "First Week" and "Daily Login" panels by name
        // under the canvas.
        PopUps(canvas);
    }

    /// <summary>A screen of the lobby: a closed panel with its own canvas, opened by a lobby
    /// button named "Open" and the screen's name (unless the lobby opens it itself), closed by its
    /// Close button.</summary>
    private static GameObject Panel(string name, Transform canvas, bool hasOpenButton = true)
    {
        // The panel is its own Canvas component on a child of the lobby canvas; controllers below
        // read this Canvas back with GetComponent.
        GameObject panel = Host.Add<Canvas>(name, canvas).gameObject;
        // The Open button is a sibling of the panel under the lobby canvas, named "Open " plus the
        // screen name; Find and Notice depend on that exact name.
        if (hasOpenButton)
            Host.Button("Open " + name, canvas, () => panel.SetActive(true));
        Host.Button("Close", panel.transform, () => panel.SetActive(false));
        // Components added to an inactive GameObject get their Awake only when it is first
        // activated. The panel is turned off before any view or controller is added, so their
        // Awake runs when the panel opens, after Build has set every field.
        panel.SetActive(false);
        return panel;
    }

    private static void FirstWeekLogin(Transform canvas)
    {
        GameObject panel = Panel("First Week", canvas, false);
        // The controller is fetched again with GetComponent to hand it the panel's Canvas.
        panel.AddComponent<BeginDailyController>();
        Host.Set(panel.GetComponent<BeginDailyController>(), "canvas", panel.GetComponent<Canvas>());
        BeginDayElement day = Host.Fill(Host.Prefab("Day").AddComponent<BeginDayElement>());
        // Passes a new Material named "Gray" to the day prefab under "grayMate".
        Host.Set(day, "grayMate", new Material("Gray"));
        BeginDailyView view = panel.AddComponent<BeginDailyView>();
        Host.Set(view, "dayElement", day);
        Host.Fill(view);
    }

    private static void DailyLogin(Transform canvas)
    {
        GameObject panel = Panel("Daily Login", canvas, false);
        DailyLoginView view = panel.AddComponent<DailyLoginView>();
        // The Daily Login view gets its own "Day" prefab carrying DailyElement; it is separate
        // from the First Week prefab of the same name.
        Host.Set(view, "elementData", Host.Fill(Host.Prefab("Day").AddComponent<DailyElement>()));
        Host.Set(view, "canvas", panel.GetComponent<Canvas>());
        Host.Set(view, "collectBtn", Host.Button("Collect", panel.transform));
        Host.Fill(view);
        // The controller is added after the view's fields are set; the panel is inactive, so both
        // wake together when it opens.
        panel.AddComponent<DailyLoginController>();
    }

    private static void DailyQuests(Transform canvas)
    {
        GameObject panel = Panel("Daily Quests", canvas);
        DailyQuestUIElement row = Host.Prefab("Quest").AddComponent<DailyQuestUIElement>();
        Host.Set(row, "btnComplete", Host.Button("Complete", row.transform));
        // The Complete label is the first Text found under the row, searching inactive children
        // too, so it only works while the Complete button's text is the row's first Text.
        Host.Set(row, "txtComplete", row.GetComponentInChildren<Text>(true));
        Host.Set(row, "itemRewarder", Host.Fill(Host.Prefab("Reward").AddComponent<DailyQuestItemRewarder>()));
        Host.Fill(row);
        DailQuestView view = panel.AddComponent<DailQuestView>();
        Host.Set(view, "elementUI", row);
        Host.Set(view, "btnCompleteAllButton", Host.Button("Complete All", panel.transform));
        Host.Fill(view);
        // The controller's "canvasGroup" field is handed the panel's Canvas.
        Host.Set(panel.AddComponent<DailyQuestController>(), "canvasGroup", panel.GetComponent<Canvas>());

        // Find needs the "Open Daily Quests" button made by Panel just above; if that name
        // changes, Find throws.
        Button open = Find(canvas, "Open Daily Quests");
        // The notice dot is a child of the Open button, so it shows on the button and hides with
        // it.
        GameObject dot = Host.Object("Quest Notice", open.transform);
        Host.Set(open.gameObject.AddComponent<DailyQuestNotification>(), "noticeObject", dot);
        // The dot starts hidden; DailyQuestNotification receives it under "noticeObject".
        dot.SetActive(false);
    }

    private static void ProcessQuests(Transform canvas)
    {
        GameObject panel = Panel("Process Quests", canvas);
        ProcessQuestElement row = Host.Prefab("Process").AddComponent<ProcessQuestElement>();
        Host.Set(row, "btnClaim", Host.Button("Claim", row.transform));
        // As with the daily quest row, the Claim label is the row's first Text, found with
        // inactive children included.
        Host.Set(row, "txtClaim", row.GetComponentInChildren<Text>(true));
        Host.Fill(row);
        // ProcessQuestView is added and given its row in one call, then fetched again with
        // GetComponent for Host.Fill.
        Host.Set(panel.AddComponent<ProcessQuestView>(), "processElement", row);
        Host.Fill(panel.GetComponent<ProcessQuestView>());
        Host.Set(panel.AddComponent<ProcessQuestController>(), "canvasGroup", panel.GetComponent<Canvas>());
    }

    private static void Market(Transform canvas)
    {
        GameObject panel = Panel("Market", canvas);
        MarketElement slot = Host.Prefab("Goods").AddComponent<MarketElement>();
        // The market slot also gets an Animation component on its prefab.
        slot.gameObject.AddComponent<Animation>();
        Host.Set(slot, "btnBuy", Host.Button("Buy", slot.transform));
        Host.Fill(slot);
        MarketView view = panel.AddComponent<MarketView>();
        Host.Set(view, "marketElement", slot);
        Host.Set(view, "btnUpdate", Host.Button("Update List", panel.transform));
        Host.Fill(view);
        Host.Set(panel.AddComponent<MarketController>(), "thisCanvas", panel.GetComponent<Canvas>());
        // The field name is passed because each notice type keeps its dot under a different field:
        // "objectNotice" here, "noticeObject" for chests.
        Notice<ShopNotice>(canvas, "Market", "objectNotice");
    }

    private static void Chests(Transform canvas)
    {
        GameObject panel = Panel("Chests", canvas);
        ChestElement chest = Host.Prefab("Chest").AddComponent<ChestElement>();
        // Each chest row has two open buttons: "Open x1" becomes the upper button and "Open x10"
        // the lower one, and each button's first Text is its label.
        Button one = Host.Button("Open x1", chest.transform), ten = Host.Button("Open x10", chest.transform);
        Host.Set(chest, "btnUpper", one);
        Host.Set(chest, "txtButtonUpper", one.GetComponentInChildren<Text>(true));
        Host.Set(chest, "btnDowner", ten);
        Host.Set(chest, "txtButtonLower", ten.GetComponentInChildren<Text>(true));
        // The key count label shows a base-data value, like the wallet labels, but its type is
        // left for ChestElement to set.
        Host.Set(chest, "keyShowAmount", Host.Label("Keys", chest.transform).gameObject.AddComponent<UIShowBaseData>());
        Host.Fill(chest);
        OpenChestView view = panel.AddComponent<OpenChestView>();
        Host.Set(view, "chestObject", chest);
        Host.Set(view, "rewardChestElement", Host.Fill(Host.Prefab("Chest Reward").AddComponent<RewardChestElement>()));
        // The two chest skeletons are new, empty SkeletonDataAsset instances created at runtime.
        view.commonSkeletonData = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
        view.mysterySkeletonData = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
        Host.Fill(view);
        Host.Set(panel.AddComponent<OpenChestController>(), "thisCanvas", panel.GetComponent<Canvas>());
        Notice<OpenChestNotice>(canvas, "Chests", "noticeObject");
    }

    private static void Inventory(Transform canvas)
    {
        GameObject panel = Panel("Inventory", canvas);
        InventoryView view = panel.AddComponent<InventoryView>();
        Host.Set(view, "elementCard", Host.Fill(Host.Prefab("Hero Pieces").AddComponent<InventoryCardElement>()));
        Host.Set(view, "elementItem", Host.Fill(Host.Prefab("Item").AddComponent<InventoryItemElement>()));
        Host.Set(view, "elementItemSlot", Host.Prefab("Item Slot"));
        Host.Fill(view);
        InventoryController inventory = panel.AddComponent<InventoryController>();
        // Heroes is the starting tab; each tab button passes its InventoryShow value cast to int
        // to ShowTab.
        inventory.inventoryTypeShow = InventoryShow.CHARACTER;
        Host.Button("Heroes Tab", panel.transform, () => inventory.ShowTab((int)InventoryShow.CHARACTER));
        Host.Button("Items Tab", panel.transform, () => inventory.ShowTab((int)InventoryShow.ITEM));
    }

    private static void Campaign(Transform canvas)
    {
        GameObject panel = Panel("Campaign", canvas);
        LevelSelectView view = panel.AddComponent<LevelSelectView>();
        GameObject book = Host.Object("Book", panel.transform);
        Host.Set(view, "bookObj", book);
        // These names are both the object names and the LevelSelectView field names they are
        // stored under.
        foreach (string button in new[] { "previousBtn", "nextBtn", "playBtn", "btnRaid" })
            Host.Set(view, button, Host.Button(button, book.transform));
        foreach (string text in new[] { "chapterName", "storyText", "coinReward", "expReward", "gemReward" })
            Host.Set(view, text, Host.Label(text, book.transform));
        // These four parts are created first and then looked up by name; Transform.Find returns
        // the first child with that name, so the names under the book must stay unique.
        foreach (string part in new[] { "levelPanel", "rewardPanel", "glowFocus", "objectGem" })
            Host.Object(part, book.transform);
        Host.Set(view, "levelPanel", book.transform.Find("levelPanel"));
        Host.Set(view, "rewardPanel", book.transform.Find("rewardPanel"));
        Host.Set(view, "glowFocus", book.transform.Find("glowFocus").gameObject);
        Host.Set(view, "objectGem", book.transform.Find("objectGem").gameObject);
        Toggle normal = Toggle("Normal", book.transform), elite = Toggle("Elite", book.transform);
        // Turning one toggle on turns the other off, but turning one off leaves both off; there is
        // no ToggleGroup.
        normal.onValueChanged.AddListener(on => { if (on) elite.isOn = false; });
        elite.onValueChanged.AddListener(on => { if (on) normal.isOn = false; });
        Host.Set(view, "toggNormal", normal);
        Host.Set(view, "toggElite", elite);
        Transform chapters = Host.Object("Chapters", panel.transform).transform;
        for (int i = 0; i < 2; i++)
            Host.Object("Place " + (i + 1), chapters).transform.localPosition = new Vector3(200f * i - 100f, 300f, 0f);
        Host.Set(view, "chapterPanel", chapters);
        ChapterElement chapter = Host.Prefab("Chapter").AddComponent<ChapterElement>();
        chapter.gameObject.AddComponent<Button>();
        Host.Set(view, "chapterElement", Host.Fill(chapter));
        LevelElement level = Host.Prefab("Level").AddComponent<LevelElement>();
        level.gameObject.AddComponent<Button>();
        Transform stars = Host.Object("starParent", level.transform).transform;
        // Each level prefab carries three star objects under "starParent".
        for (int i = 0; i < 3; i++)
            Host.Object("Star", stars);
        Host.Set(level, "starParent", stars);
        Host.Set(view, "levelElement", Host.Fill(level));
        Host.Set(view, "rewardElement", Host.Fill(Host.Prefab("Reward").AddComponent<RewardElement>()));
        // FindObjectOfType returns whichever loaded, active Camera it finds first; the Main Camera
        // added at the start of Build is there by the time Campaign runs.
        Host.Set(view, "cam", Object.FindObjectOfType<Camera>());
        Host.Fill(view);
        // The book starts hidden, and so do the ready and raid panels below.
        book.SetActive(false);

        LevelReadyView ready = panel.AddComponent<LevelReadyView>();
        GameObject readyPanel = Host.Object("Ready", panel.transform);
        Host.Set(ready, "readyPanel", readyPanel);
        // The ready panel has six hero avatar images, one per crew place.
        Image[] heroes = new Image[6];
        for (int i = 0; i < heroes.Length; i++)
            heroes[i] = Host.Add<Image>("Hero " + (i + 1), readyPanel.transform);
        Host.Set(ready, "listHeroAvatar", heroes);
        // Three crew buttons here, the same count as on the Hero Deck screen.
        Host.Set(ready, "listDeckButton", new[] { Host.Button("Crew 1", readyPanel.transform), Host.Button("Crew 2", readyPanel.transform), Host.Button("Crew 3", readyPanel.transform) });
        Host.Set(ready, "listSkillButton", new[] { Host.Button("Skill 1", readyPanel.transform), Host.Button("Skill 2", readyPanel.transform) });
        Host.Set(ready, "btnStart", Host.Button("Start", readyPanel.transform));
        readyPanel.SetActive(false);

        LevelSelectRaidView raid = panel.AddComponent<LevelSelectRaidView>();
        GameObject raidPanel = Host.Object("Raid", panel.transform);
        Host.Set(raid, "raidObject", raidPanel);
        Host.Set(raid, "btnRaid", Host.Button("Raid Again", raidPanel.transform));
        Host.Set(raid, "elementReward", Host.Fill(Host.Prefab("Drop").AddComponent<RewardItemElement>()));
        foreach (string text in new[] { "txtCoinBonus", "txtExpBonus", "txtStaminaCost" })
            Host.Set(raid, text, Host.Label(text, raidPanel.transform));
        Host.Set(raid, "transElementParent", Host.Object("Drops", raidPanel.transform).transform);
        Host.Fill(raid);
        raidPanel.SetActive(false);
        // The level select controller is added after the select, ready and raid views, on the same
        // inactive panel.
        panel.AddComponent<LevelSelectController>();
    }

    private static void HeroDeck(Transform canvas)
    {
        GameObject panel = Panel("Hero Deck", canvas);
        BattleDeckView view = panel.AddComponent<BattleDeckView>();
        // BattleDeckView's Awake reads BattleDeckController with GetComponent, so both must sit on
        // this panel before it is first opened.
        panel.AddComponent<BattleDeckController>();
        BattleDeckCardSlot slot = Host.Prefab("Hero Card").AddComponent<BattleDeckCardSlot>();
        // The card and crew-place prefabs get a Button because both components register their
        // click handler on it in Awake.
        slot.gameObject.AddComponent<Button>();
        Host.Set(view, "cardSlot", Host.Fill(slot));
        BattleDeckCharacterDemo demo = Host.Prefab("Crew Place").AddComponent<BattleDeckCharacterDemo>();
        demo.gameObject.AddComponent<Button>();
        Host.Set(view, "demoCharacter", Host.Fill(demo));
        // The chosen-card panel and the removal pointer are placed here for now; the view moves
        // them under the chosen card or crew place at run time.
        GameObject select = Host.Object("Chosen Card", panel.transform);
        Host.Set(view, "selectPanel", select);
        Host.Set(view, "imgSelectBorder", Host.Add<Image>("Border", select.transform));
        Host.Set(view, "txtSelectLevel", Host.Label("Level", select.transform));
        Host.Set(view, "btnAdd", Host.Button("Add", select.transform));
        GameObject pointer = Host.Object("Removal", panel.transform);
        Host.Set(view, "demoPointer", pointer);
        Host.Set(view, "btnRemove", Host.Button("Remove", pointer.transform));
        // Three crew buttons, each passing its own index to the crew change.
        Host.Set(view, "listCrewButton", new[] { Host.Button("Crew 1", panel.transform), Host.Button("Crew 2", panel.transform), Host.Button("Crew 3", panel.transform) });
        Host.Fill(view);
    }

    private static void HeroUpgrade(Transform canvas)
    {
        GameObject panel = Panel("Hero Upgrade", canvas);
        UpgradeView view = panel.AddComponent<UpgradeView>();
        Button find = Host.Button("Upgrade Or Find", panel.transform);
        Host.Set(view, "upgradeNFindBtn", find);
        Host.Set(view, "upgradeNFindTxt", find.GetComponentInChildren<Text>(true));
        Host.Set(view, "starObject", Host.Prefab("Star"));
        // The hero demo is a scene object under the panel, not a prefab.
        HeroesUpgradeDemo hero = Host.Fill(Host.Add<HeroesUpgradeDemo>("Hero", panel.transform));
        Host.Set(view, "demoCharacter", hero);
        // scrollRect is a public field set directly, and its own transform is handed on as
        // "content".
        view.scrollRect = Host.Add<UnityEngine.UI.Extensions.HorizontalScrollSnap>("Heroes Scroll", panel.transform);
        Host.Set(view, "content", view.scrollRect.transform);
        Host.Set(view, "nextBtn", Host.Button("Next Hero", panel.transform).gameObject);
        Host.Set(view, "prevBtn", Host.Button("Previous Hero", panel.transform).gameObject);
        // The Status and Skills toggles carry no listeners here.
        Host.Set(view, "cardElement", Host.Fill(Host.Prefab("Hero Page").AddComponent<UpgradeCardElement>()));
        Host.Set(view, "toggleStatus", Toggle("Status", panel.transform));
        Host.Set(view, "toggleSkill", Toggle("Skills", panel.transform));
        Host.Set(view, "powerUpBtn", Host.Button("Power Up", panel.transform));
        SkillGroup skill = Host.Prefab("Skill Group").AddComponent<SkillGroup>();
        Host.Set(skill, "btnUpgrade", Host.Button("Upgrade", skill.transform));
        Host.Set(view, "skillGroup", Host.Fill(skill));
        GameObject popUp = Host.Object("Skill Upgrade", panel.transform);
        Host.Set(view, "popUpSkill", popUp);
        Host.Set(view, "powerUpgrade", Host.Button("Upgrade Skill", popUp.transform));
        // The skill popup's close button only hides the popup and leaves the upgrade panel open.
        Host.Button("Close Skill Upgrade", popUp.transform, () => popUp.SetActive(false));
        Host.Fill(view);
        // The popup is hidden after the view's fields are set, so it starts closed.
        popUp.SetActive(false);
        panel.AddComponent<UpgradeController>();

        Button open = Find(canvas, "Open Hero Upgrade");
        GameObject dot = Host.Object("Hero Notice", open.transform);
        Host.Set(open.gameObject.AddComponent<BuildUpNotice>(), "noticeObject", dot);
        dot.SetActive(false);
    }

    /// <summary>The gem shop: its controller stays active, the window it fills is what opens.</summary>
    private static GameObject GemShop(Transform canvas, GemData[] packs)
    {
        InAppView view = Host.Add<InAppView>("Gem Shop", canvas);
        // The pack list goes into an InAppData component on the shop's own object.
        view.gameObject.AddComponent<InAppData>().gemDatas = packs;
        GameObject window = Host.Object("Gem Window", view.transform);
        Host.Set(view, "WindowObject", window);
        // Cast to RectTransform because the pack grid is handed to the view as a RectTransform.
        RectTransform grid = (RectTransform)Host.Object("Packs", window.transform).transform;
        // The gem packs are laid out two per row.
        grid.gameObject.AddComponent<GridLayoutGroup>().constraintCount = 2;
        Host.Set(view, "parentGemItem", grid);
        // Closing goes through the view's SetWindownOnOff(false) rather than hiding the window
        // directly.
        Host.Button("Close Shop", window.transform, () => view.SetWindownOnOff(false));
        GemItem item = Host.Prefab("Gem Pack").AddComponent<GemItem>();
        Host.Set(item, "BuyBtn", Host.Button("Buy", item.transform));
        Host.Set(view, "gemItem", Host.Fill(item));
        // The shop object stays active with its InAppShop; only the window is hidden and returned.
        view.gameObject.AddComponent<InAppShop>();
        window.SetActive(false);
        // The returned window is what Build passes to the data manager as "Shopper".
        return window;
    }

    private static void SpecialOffer(Transform canvas, GemData offer)
    {
        GameObject panel = Panel("Special Offer", canvas);
        SpecialOfferView view = panel.AddComponent<SpecialOfferView>();
        Host.Set(view, "btnBuy", Host.Button("Buy Offer", panel.transform));
        // Two banner objects in this order: index 0 is "Banner Heroes" and index 1 is "Banner
        // Gems".
        Host.Set(view, "listGameObjectBanner", new[] { Host.Object("Banner Heroes", panel.transform), Host.Object("Banner Gems", panel.transform) });
        Host.Set(view, "spr3in1", new Sprite("3 in 1"));
        Host.Set(view, "spr4in1", new Sprite("4 in 1"));
        Host.Set(view, "showTodayToggle", Toggle("Not Today", panel.transform));
        Host.Fill(view);
        SpecialOffController controller = panel.AddComponent<SpecialOffController>();
        Host.Set(controller, "packItemElement", Host.Fill(Host.Prefab("Pack Item").AddComponent<StarterPackItemElement>()));
        Host.Set(controller, "packContentParent", Host.Object("Pack Content", panel.transform).transform);
        // The controller gets the fifth gem pack from Build plus the fixed values bannerIndex 1
        // and is3in1 true.
        Host.Set(controller, "offer", offer);
        Host.Set(controller, "bannerIndex", 1);
        Host.Set(controller, "is3in1", true);
    }

    private static Toggle Toggle(string name, Transform parent)
    {
        Toggle toggle = Host.Add<Toggle>(name, parent);
        // A Toggle is given an Image of its own and uses it as its image.
        toggle.image = toggle.gameObject.AddComponent<Image>();
        return toggle;
    }

    /// <summary>A red dot on a screen's open button; the click hides it.</summary>
    private static void Notice<T>(Transform canvas, string screen, string field) where T : LobbyNotification
    {
        Button open = Find(canvas, "Open " + screen);
        // The open button also gets a ButtonObject alongside the notice component.
        open.gameObject.AddComponent<ButtonObject>();
        GameObject dot = Host.Object(screen + " Notice", open.transform);
        // The component type T and its field name come from the caller, so any LobbyNotification
        // can be wired this way.
        Host.Set(open.gameObject.AddComponent<T>(), field, dot);
        dot.SetActive(false);
    }

    private static Button Find(Transform canvas, string name)
    {
        // Transform.Find only looks at the canvas's direct children by name; if none matches it
        // returns null, and GetComponent then throws NullReferenceException.
        return canvas.Find(name).GetComponent<Button>();
    }

    private static void BaseData(string name, Transform parent, BaseDataUserID type)
    {
        // Shows one base-data value, picked by type, on a new label.
        Host.Label(name, parent).gameObject.AddComponent<UIShowBaseData>().typeData = type;
    }

    private static void PopUps(Transform canvas)
    {
        // Both dialogs are children of the pop-up manager and start hidden.
        PopUpManager popUp = Host.Add<PopUpManager>("PopUps", canvas);
        GameObject confirm = Host.Object("Confirm", popUp.transform);
        Host.Set(popUp, "confirmPanel", confirm);
        Host.Set(popUp, "txtConfirmTitle", Host.Label("Title", confirm.transform));
        Host.Set(popUp, "txtConfirmContent", Host.Label("Content", confirm.transform));
        Host.Set(popUp, "btnOk", Host.Button("OK", confirm.transform));
        GameObject ask = Host.Object("Question", popUp.transform);
        Host.Set(popUp, "askPanel", ask);
        Host.Set(popUp, "txtAskTitle", Host.Label("Title", ask.transform));
        Host.Set(popUp, "txtAskContent", Host.Label("Content", ask.transform));
        Host.Set(popUp, "btnYes", Host.Button("Yes", ask.transform));
        Host.Set(popUp, "btnNo", Host.Button("No", ask.transform));
        // The manager gets the First Week and Daily Login panels found by name, which is how those
        // two screens without Open buttons are reached.
        Host.Set(popUp, "beginDailyPanel", canvas.Find("First Week").gameObject);
        Host.Set(popUp, "dailyLoginPanel", canvas.Find("Daily Login").gameObject);
        confirm.SetActive(false);
        ask.SetActive(false);
    }
}
