using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The lobby's content, as its asset files would hold it: three heroes with their cards, items of
/// every rarity, both chests, login days, quests, two chapters, level-up rewards and the
/// pictures.
/// </summary>
public static class LobbyContent
{
    public const int WarriorCard = 101, ArcherCard = 102, MageCard = 103;
    /// <summary>
    /// Item ids run from 201 to 209 without gaps. Hero gives each hero the combo items Sword + 0 to
    /// 4, which are Sword, Cap, Boots, Shield and Bow.
    /// </summary>
    public const int Sword = 201, Cap = 202, Boots = 203, Shield = 204, Bow = 205, Ring = 206, Amulet = 207, Armor = 208, Crown = 209;

    public static ShopDataController Shop()
    {
        ShopDataController shop = new ShopDataController();
        shop.listDataHeroes = new List<ShopDataCharacter>
        {
            Hero(IDHeroes.WARRIOR, "Warrior", RaceHero.HUMAN, RoleCharacter.TANK),
            Hero(IDHeroes.ARCHER, "Archer", RaceHero.ELF, RoleCharacter.DAMAGE),
            Hero(IDHeroes.MAGE, "Mage", RaceHero.UNDEAD, RoleCharacter.SUPPORT)
        };
        shop.listDataCards = new List<ShopDataCard>
        {
            Asset<ShopDataCard>(WarriorCard, "Warrior Card", c => c.theStartRarity = Rarity.COMMON),
            Asset<ShopDataCard>(ArcherCard, "Archer Card", c => c.theStartRarity = Rarity.COMMON),
            Asset<ShopDataCard>(MageCard, "Mage Card", c => c.theStartRarity = Rarity.NORMAL)
        };
        // The order matches the item avatars in Pictures, which list the same names.
        shop.listDataItems = new List<ShopDataItem>
        {
            Asset<ShopDataItem>(Sword, "Wooden Sword", i => i.theRarity = Rarity.COMMON),
            Asset<ShopDataItem>(Cap, "Leather Cap", i => i.theRarity = Rarity.COMMON),
            Asset<ShopDataItem>(Boots, "Old Boots", i => i.theRarity = Rarity.COMMON),
            Asset<ShopDataItem>(Shield, "Iron Shield", i => i.theRarity = Rarity.NORMAL),
            Asset<ShopDataItem>(Bow, "Long Bow", i => i.theRarity = Rarity.NORMAL),
            Asset<ShopDataItem>(Ring, "Magic Ring", i => i.theRarity = Rarity.RARE),
            Asset<ShopDataItem>(Amulet, "Moon Amulet", i => i.theRarity = Rarity.RARE),
            Asset<ShopDataItem>(Armor, "Dragon Armor", i => i.theRarity = Rarity.EPIC),
            Asset<ShopDataItem>(Crown, "Sun Crown", i => i.theRarity = Rarity.EPIC)
        };
        shop.towerUpgradeCoinCost = ScriptableObject.CreateInstance<TowerUpgradeCoinCost>();
        shop.towerUpgradeCoinCost.levelCoin = new List<int> { 5000, 10000 };
        // Each evolution step needs twice the pieces of the step before.
        shop.evolutionBoard.listRequirePiece = new[] { 10, 20, 40, 80, 160 };
        shop.listBeginLogin = LoginDays(500);
        shop.listDaily = LoginDays(1000);
        shop.listDailyQuestDatas = new[]
        {
            Quest(1, "Open a gold chest", DailyQuestTypeId.OPEN_GOLD_CHEST, 1, BaseDataUserID.ID_COIN, 1000),
            Quest(2, "Open a mystery chest", DailyQuestTypeId.OPEN_MYSTERY_CHEST, 1, BaseDataUserID.ID_GEM, 10),
            Quest(3, "Open three gold chests", DailyQuestTypeId.OPEN_GOLD_CHEST, 3, BaseDataUserID.ID_STAMINA, 20)
        };
        shop.listProcessQuestDataManager = new List<ProcessQuestDataManager>
        {
            ProcessQuest(DailyQuestTypeId.OPEN_GOLD_CHEST, "Gold chest hunter", 1, 5),
            ProcessQuest(DailyQuestTypeId.COMPLETE_DAILY_QUEST, "Daily worker", 1, 3)
        };
        // Each table's percents add up to 100 (40+40+20 and 50+40+10). Ten opens cost as much as
        // nine single ones: 18000 against 2000, and 270 against 30. The gold chest regenerates in
        // 10 minutes and the mystery chest in 8 hours.
        shop.listDataChest = new List<ChestData>
        {
            Chest("Gold Chest", typeOfChest.GOLD_CHEST, 2000, 18000, 0, 10,
                new[] { Line(DataItemType.CARD_PIECE, Rarity.COMMON, 2, 40), Line(DataItemType.EQUIPMENT, Rarity.COMMON, 1, 40), Line(DataItemType.EQUIPMENT, Rarity.NORMAL, 1, 20) },
                Line(DataItemType.EQUIPMENT, Rarity.RARE, 1, 100)),
            Chest("Mystery Chest", typeOfChest.MYSTERY_CHEST, 30, 270, 8, 0,
                new[] { Line(DataItemType.CARD_PIECE, Rarity.NORMAL, 3, 50), Line(DataItemType.EQUIPMENT, Rarity.RARE, 1, 40), Line(DataItemType.EQUIPMENT, Rarity.EPIC, 1, 10) },
                Line(DataItemType.EQUIPMENT, Rarity.EPIC, 1, 100))
        };
        // Chapter 2 starts at level 4 because each chapter makes three levels, so ids run 1 to 3
        // and 4 to 6.
        shop.listChapterCampaign = new List<ChapterCampaign> { Chapter(1, "The Border", 1), Chapter(2, "The Dark Forest", 4) };
        // Rewards are added in level order, so entry 0 is level 1. Level 3 gives 30 stamina and
        // 1500 coins. Level 2 also adds the Archer hero.
        for (int level = 1; level <= 5; level++)
        {
            LevelUpRewardData reward = new LevelUpRewardData();
            reward.listReward.Add(new BaseItemReward { id = BaseDataUserID.ID_STAMINA, quantity = 10 * level });
            reward.listReward.Add(new BaseItemReward { id = BaseDataUserID.ID_COIN, quantity = 500 * level });
            if (level == 2)
                reward.listIdCharacter.Add(IDHeroes.ARCHER);
            shop.listLevelUpReward.Add(reward);
        }
        return shop;
    }

    /// <summary>Gem packs: one buy-once, one hot, one granting stamina, one counting for a daily
    /// quest, and the special offer.</summary>
    public static GemData[] GemPacks()
    {
        // The order matters: LobbyScene hands packs[4] to the special offer, so the offer must
        // stay at index 4.
        return new[]
        {
            Pack("gem_starter", GemIndex.SMALL_PACK, "Starter: 100 gems", "$0.99", 100, 0, pack => pack.isOnlyBuyOnce = true),
            Pack("gem_large", GemIndex.LARGE_PACK, "500 gems", "$4.99", 500, 0, pack => { }),
            Pack("gem_hot", GemIndex.HOT_PACK, "1200 gems", "$9.99", 1200, 0, pack => pack.isHot = true),
            Pack("gem_stamina", GemIndex.STAMINA_PACK, "50 gems and 120 stamina", "$1.99", 50, 120, pack =>
            {
                pack.isRewardAtDailyQuest = true;
                pack.typeAddDailyQuest = DailyQuestTypeId.BUY_GEM_PACK;
            }),
            Pack("special_offer", GemIndex.SPECIAL_OFFER, "Special: 800 gems", "$2.99", 800, 60, pack => { })
        };
    }

    /// <summary>
    /// set runs after the fields above, so it can override any of them.
    /// </summary>
    private static GemData Pack(string id, GemIndex index, string text, string price, int gems, int stamina, System.Action<GemData> set)
    {
        GemData pack = ScriptableObject.CreateInstance<GemData>();
        pack.id = id;
        pack.index = index;
        pack.descriptText = text;
        pack.priceLocal = price;
        pack.amountGem = gems;
        pack.amountStamina = stamina;
        set(pack);
        return pack;
    }

    public static DataResouce Pictures()
    {
        DataResouce resource = new DataResouce();
        resource.listSpriteBaseData = Sprites("Coin", "Gem", "Stamina", "Common Key", "Mystery Key", "Exp", "Level");
        resource.listAvatarHero = Sprites("Warrior", "Archer", "Mage");
        resource.listAvatarItem = Sprites("Wooden Sword", "Leather Cap", "Old Boots", "Iron Shield", "Long Bow", "Magic Ring", "Moon Amulet", "Dragon Armor", "Sun Crown");
        // There is one frame per rarity, in the order COMMON, NORMAL, RARE, EPIC.
        resource.listBorderRarity = Sprites("Common Frame", "Normal Frame", "Rare Frame", "Epic Frame");
        resource.listNewBorderRarity = Sprites("New Common Frame", "New Normal Frame", "New Rare Frame", "New Epic Frame");
        resource.listOldOutterRarity = Sprites("Outer 1", "Outer 2", "Outer 3", "Outer 4", "Outer 5");
        resource.listCardRarityLevel = Sprites("Card 0", "Card 1", "Card 2", "Card 3", "Card 4", "Card 5");
        resource.listRaceSprite = Sprites("Human", "Elf", "Undead");
        resource.listRoleSprite = Sprites("Tank", "Damage", "Support");
        resource.listImageChest = Sprites("Gold Chest", "Mystery Chest");
        resource.listIconGem = Sprites("Small Pack", "Large Pack", "Hot Pack", "Stamina Pack", "Special Offer");
        resource.listIconDailyQuest = Sprites("Quest 1", "Quest 2", "Quest 3");
        resource.listIconProcessQuest = Sprites("Process 1", "Process 2");
        resource.listDataSkeletonHero = new SkeletonDataAsset[3];
        resource.listAniCharacter = new DataAniCharacter[3];
        // Each hero gets one skeleton and one animation entry, with orderInScene running 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            resource.listDataSkeletonHero[i] = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            resource.listAniCharacter[i] = new DataAniCharacter { orderInScene = i };
        }
        return resource;
    }

    private static Sprite[] Sprites(params string[] names)
    {
        return System.Array.ConvertAll(names, n => new Sprite(n));
    }

    /// <summary>
    /// id and both names are filled before set runs, so nameItem and the object's name start equal.
    /// </summary>
    private static T Asset<T>(int id, string name, System.Action<T> set) where T : AbstractItemShop
    {
        T asset = ScriptableObject.CreateInstance<T>();
        asset.id = id;
        asset.nameItem = name;
        asset.name = name;
        set(asset);
        return asset;
    }

    private static ShopDataCharacter Hero(IDHeroes id, string name, RaceHero race, RoleCharacter role)
    {
        return Asset<ShopDataCharacter>((int)id, name, hero =>
        {
            hero.raceHero = race;
            hero.roleHero = role;
            hero.baseCoinPowerUp = 100;
            hero.Story = name + " of the lobby";
            for (int i = 0; i < 5; i++)
                hero.listComboItem.Add(new ShopdataComboItem { idItem = Sword + i });
            // The loop writes slots 0 to 3 by index, so listBonousActiveSkills must already hold
            // at least four entries.
            for (int i = 0; i < 4; i++)
                hero.listBonousActiveSkills[i] = new ParameterActiveSkill { idPassive = "Passive " + (i + 1), parameter = 5f };
        });
    }

    /// <summary>
    /// There are seven days. Days 3 and 6 give 5 Archer Card pieces. Other even indexes give coins
    /// times the day number, and odd indexes give 10 gems times it. LoginDays(500) gives 500 coins,
    /// 20 gems, a card, 40 gems, 2500 coins, a card and 3500 coins.
    /// </summary>
    private static DailyDataElement[] LoginDays(int coins)
    {
        DailyDataElement[] days = new DailyDataElement[7];
        for (int i = 0; i < days.Length; i++)
        {
            bool isCard = i % 3 == 2;
            days[i] = new DailyDataElement
            {
                rewardType = isCard ? TypeReward.CARD : TypeReward.BASE_DATA,
                id = isCard ? ArcherCard : (int)(i % 2 == 0 ? BaseDataUserID.ID_COIN : BaseDataUserID.ID_GEM),
                amount = isCard ? 5 : (i % 2 == 0 ? coins * (i + 1) : 10 * (i + 1))
            };
        }
        return days;
    }

    private static DailyQuestData Quest(int id, string text, DailyQuestTypeId counter, int goal, BaseDataUserID gift, int amount)
    {
        DailyQuestData quest = new DailyQuestData { id = id, missionDescription = text };
        DailyQuestConditionsGroup group = new DailyQuestConditionsGroup();
        group.listConditionOptional = new List<DailyQuestCondition> { new DailyQuestCondition { dailyQuestType = counter, amountGoal = goal } };
        quest.listConditionsGroup.Add(group);
        quest.baseDataGift.Add(new BaseItemReward { id = gift, quantity = amount });
        return quest;
    }

    private static ProcessQuestDataManager ProcessQuest(DailyQuestTypeId counter, string text, params int[] goals)
    {
        // Each goal becomes a step giving 5 gems and one Mage Card piece per unit of goal. Goals 1
        // and 5 give 5 gems and 1 piece, then 25 gems and 5 pieces.
        ProcessQuestDataManager quest = new ProcessQuestDataManager { typeQuset = counter, description = text };
        foreach (int goal in goals)
        {
            ProcessQuestData step = new ProcessQuestData { amountGoal = goal };
            step.baseDataGift.Add(new BaseItemReward { id = BaseDataUserID.ID_GEM, quantity = 5 * goal });
            step.listCardReward.Add(new ItemReward { id = MageCard, quantity = goal });
            quest.listProcessQuest.Add(step);
        }
        return quest;
    }

    private static ChestInforElement Line(DataItemType type, Rarity rarity, int amount, float percent)
    {
        return new ChestInforElement { typeReturn = type, theRarity = rarity, amount = amount, percent = percent };
    }

    private static ChestData Chest(string name, typeOfChest type, int one, int ten, int hours, int minutes, ChestInforElement[] table, ChestInforElement guaranteed)
    {
        ChestData chest = new ChestData { nameOfChest = name, idChest = (int)type, chestType = type, costPerOne = one, costPerTen = ten, hourRegen = hours, minuteRegen = minutes };
        chest.listChestInfor.AddRange(table);
        chest.listGuaranteedInfor.Add(guaranteed);
        return chest;
    }

    private static ChapterCampaign Chapter(int id, string name, int firstLevel)
    {
        ChapterCampaign chapter = new ChapterCampaign { idChaper = id, nameChapter = name };
        chapter.story = new StoryLevelCampaign { imageCampaign = new Sprite(name), stringStory = "The story of " + name };
        for (int i = 0; i < 3; i++)
        {
            int levelId = firstLevel + i;
            LevelCampaign level = new LevelCampaign { id = levelId };
            // Elite gives more exp, coins and gems at half the drop chance. At level 4, normal
            // gives 10 exp, 400 coins and 5 gems at 50 percent; elite gives 16 exp, 1000 coins and
            // 10 gems at 25 percent.
            level.rewardNormal = Reward(6 + levelId, 100 * levelId, 5, 50f);
            level.rewardElite = Reward(12 + levelId, 250 * levelId, 10, 25f);
            chapter.listLevelsCampaign.Add(level);
        }
        return chapter;
    }

    private static RewardCampaign Reward(int exp, int coins, int gems, float percent)
    {
        RewardCampaign reward = new RewardCampaign { quantityExp = exp, quantityCoin = coins, quantityDiamond = gems };
        reward.listCards.Add(new ItemReward { id = WarriorCard, quantity = 2, percent = percent });
        reward.listItems.Add(new ItemReward { id = Sword, quantity = 1, percent = percent });
        // The ring drops at a fifth of the other drops' chance: 10 percent on normal and 5 on
        // elite.
        reward.listItems.Add(new ItemReward { id = Ring, quantity = 1, percent = percent / 5 });
        return reward;
    }
}
