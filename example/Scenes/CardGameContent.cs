using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The card game's assets, made once per world as a project's asset files would be: cards with
/// their values per level, behaviours, the upgrade board, mana digits and two zones of three
/// levels.
/// </summary>
public static class CardGameContent
{
    public static Card Knight, Archer, Giant, SlowTime, Tower, EnemyTower;
    public static Card[] AllCards;
    public static Zones[] Zones;
    public static Upgrader[] UpgradeBoard;
    public static Sprite[] ManaDigits;

    /// <summary>
    /// Only AllCards is reset because Load tests AllCards alone. After Clear, the next Load builds
    /// every asset again and replaces all the other fields.
    /// </summary>
    public static void Clear()
    {
        AllCards = null;
    }

    /// <summary>Creates the assets on first use in a world; their OnEnable runs once every field
    /// is set.</summary>
    public static void Load()
    {
        if (AllCards != null)
            return;
        HostLoop.Build(() =>
        {
            // Value takes health, damage, speed, range and rate, and each CharacterValue is one
            // level. Knight has two levels (40 then 50 health, 10 then 12 damage); the other units
            // have one.
            Knight = Unit("Knight", Rarity.COMMON, 2, 1, true, Value(40, 10, 2f, 1f, 0.5f), Value(50, 12, 2f, 1f, 0.5f));
            Archer = Unit("Archer", Rarity.NORMAL, 3, 2, true, Value(25, 6, 1.5f, 3f, 0.8f));
            Giant = Unit("Giant", Rarity.RARE, 5, 1, false, Value(120, 20, 1f, 1f, 1.5f));
            SlowTime = ScriptableObject.CreateInstance<Card>();
            SlowTime.name = "Slow Time";
            SlowTime._cardType = TypeCard.Spell;
            SlowTime._rareType = Rarity.EPIC;
            SlowTime.ManaCost = 1;
            SlowTime.DefaultCard = true;
            SlowTime.CountDownTime = 5;
            SlowTime._Anim = new CharacterDataAnim { _skeData = Skeleton("Slow Time") };
            TimeScale slow = ScriptableObject.CreateInstance<TimeScale>();
            slow.Duration = 3;
            slow.TimeScaler = 0.5f;
            slow.AffectEnemy = true;
            SlowTime._BehaviorLevel = new List<CharacterBehavior> { slow };
            // The towers cost no mana and have zero speed. They stay out of AllCards and reach the
            // battle only through GameManager's TowerCard and enemyTowerCard.
            Tower = Unit("Tower", Rarity.COMMON, 0, 1, false, Value(100, 4, 0f, 2f, 1f));
            Tower._BehaviorLevel = new List<CharacterBehavior> { ScriptableObject.CreateInstance<Tower>() };
            EnemyTower = Unit("Enemy Tower", Rarity.COMMON, 0, 1, false, Value(60, 5, 0f, 2f, 1f));
            // This shares Tower's list instance, so a change to either list shows in both cards.
            EnemyTower._BehaviorLevel = Tower._BehaviorLevel;
            AllCards = new[] { Knight, Archer, Giant, SlowTime };

            // There is one row per rarity, indexed through the cast by its numeric value 0 to 3.
            // Level l of row r needs l*(r+2) cards and l*100*(r+1) coins. So level 0 is free, and
            // row 2 level 3 needs 12 cards and 900 coins.
            UpgradeBoard = new Upgrader[4];
            for (int r = 0; r < UpgradeBoard.Length; r++)
            {
                UpgradeBoard[r] = new Upgrader { _rarity = (Rarity)r, _Levels = new UpgraderElement[5] };
                for (int l = 0; l < 5; l++)
                    UpgradeBoard[r]._Levels[l] = new UpgraderElement { CardRequire = l * (r + 2), CoinRequire = l * 100 * (r + 1) };
            }

            ManaDigits = new Sprite[11];
            for (int i = 0; i < ManaDigits.Length; i++)
                ManaDigits[i] = new Sprite("mana" + i);

            // A null reward means that level gives no card.
            Zones = new[]
            {
                Zone("Green Valley", Level(5, 100, Giant), Level(6, 150, null), Level(8, 200, Archer)),
                Zone("Ice Land", Level(10, 300, Giant), Level(12, 350, null), Level(15, 500, Giant))
            };
        });
    }

    private static Card Unit(string name, Rarity rarity, int mana, int count, bool isDefault, params CharacterValue[] values)
    {
        Card card = ScriptableObject.CreateInstance<Card>();
        card.name = name;
        card._rareType = rarity;
        card.ManaCost = mana;
        card.numberCharacter = count;
        card.DefaultCard = isDefault;
        card.CountDownTime = 3;
        card.PreviewIcon = new Sprite(name);
        card._Value = new List<CharacterValue>(values);
        card._Anim = new CharacterDataAnim { _skeData = Skeleton(name) };
        card._properties = new CharacterDataInfor();
        card._BehaviorLevel = new List<CharacterBehavior> { ScriptableObject.CreateInstance<Knight>() };
        return card;
    }

    private static SkeletonDataAsset Skeleton(string name)
    {
        SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        asset.name = name;
        return asset;
    }

    private static CharacterValue Value(int health, int damage, float speed, float range, float rate)
    {
        return new CharacterValue { Health = health, Damage = damage, Speed = speed, AttackRange = range, AttackRate = rate };
    }

    private static Level Level(int stamina, int coins, Card reward)
    {
        return new Level { StaminaCost = stamina, CoinGain = coins, _cardReward = reward, StartMana = 0, SpawnAfterTime = 5 };
    }

    private static Zones Zone(string name, params Level[] levels)
    {
        Zones zone = ScriptableObject.CreateInstance<Zones>();
        zone.name = name;
        zone.nameOfZone = name;
        zone._levels = levels;
        return zone;
    }
}
