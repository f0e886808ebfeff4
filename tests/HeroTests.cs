/*
 * Tests the lobby hero screens: the crew deck editor, the hero pages, unit pieces, evolving,
 * power-up, skill upgrades, and the notice shown when a hero can be improved. Tests change the
 * saved profile directly and then reopen the screen with LoadLobbyAndOpen, or close and reopen it,
 * so the view is built from the new data. CrewShown reads which of the six crew spots hold a hero.
 */
using System.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest
{
    private static bool[] CrewShown()
    {
        return Object.FindObjectsOfType<BattleDeckCharacterDemo>().Select(d => d.IsHasCharacterInside).ToArray();
    }

    [Fact]
    public void DeckListsOwnedHeroesAddsRemovesSwitchesAndSaves()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Hero Deck");
        // A new profile owns only the Warrior, who fills the first crew spot.
        Assert.Single(Object.FindObjectsOfType<BattleDeckCardSlot>());
        Assert.Equal(new[] { true, false, false, false, false, false }, CrewShown());

        profile.UnlockHero((int)IDHeroes.ARCHER);
        // Closing and reopening the deck lists the newly unlocked Archer as a second slot.
        HostLoop.Click(Find<Button>("Close"));
        HostLoop.Click(Find<Button>("Open Hero Deck"));
        BattleDeckCardSlot archer = Object.FindObjectsOfType<BattleDeckCardSlot>()[1];
        HostLoop.Click(archer.GetComponent<Button>());
        Assert.Equal("Lv 1", Find<Text>("Level").text);
        Assert.Equal("Outer 1", Find<Image>("Border").sprite.name);
        HostLoop.Click(Find<Button>("Add"));
        Assert.Equal(new[] { true, true, false, false, false, false }, CrewShown());

        HostLoop.Click(Object.FindObjectsOfType<BattleDeckCharacterDemo>()[0].GetComponent<Button>());
        HostLoop.Click(Find<Button>("Remove"));
        Assert.Equal(new[] { false, true, false, false, false, false }, CrewShown());

        // The second crew is empty. Switching back to the first shows the Archer again.
        HostLoop.Click(Find<Button>("Crew 2"));
        Assert.DoesNotContain(true, CrewShown());
        HostLoop.Click(Find<Button>("Crew 1"));
        Assert.True(CrewShown()[1]);

        profile = LoadLobbyAndOpen("Hero Deck");
        // After a reload the saved crew holds NONE and then ARCHER, matching the edits above.
        Assert.Equal(new[] { IDHeroes.NONE, IDHeroes.ARCHER }, profile.GetCurrentHeroDeck().listHeroes.Take(2));
        Assert.Equal(new[] { false, true, false, false, false, false }, CrewShown());
    }

    [Fact]
    public void HeroPagesShowEachHeroDimmedUntilOwned()
    {
        LoadLobbyAndOpen("Hero Upgrade");
        // Warrior is owned and shown at full color. Archer is not owned, so it is dimmed, offers
        // Find, and cannot be powered up.
        Assert.Equal(3, Object.FindObjectsOfType<UpgradeCardElement>().Length);
        Assert.Equal("Warrior", Find<Text>("nameCharacter").text);
        Assert.Equal("Human", Find<Image>("raceCharacter").sprite.name);
        Assert.Equal("0/10", Find<Text>("pieceShow").text);
        Assert.Single(Find<Transform>("starParent").GetComponentsInChildren<Transform>(), t => t.name == "Star(Clone)");
        Assert.StartsWith("Mana: 2\n", Find<TextMeshProUGUI>("statusText").text);
        SkillGroup[] skills = Object.FindObjectsOfType<SkillGroup>();
        Assert.Equal("Wooden Sword", skills[0].GetComponentsInChildren<Image>().First(i => i.name == "imgItem").sprite.name);
        Assert.Equal("Passive 1 +5.00%", skills[0].GetComponentsInChildren<Text>(true).First(t => t.name == "txtSkillName").text);
        Assert.Equal(Color.white, Find<SkeletonGraphic>("graphicSpine").color);

        Assert.Null(Find<Button>("Previous Hero"));
        HostLoop.Click(Find<Button>("Next Hero"));
        Assert.Equal("Archer", Find<Text>("nameCharacter").text);
        Assert.Equal("Find", Find<Button>("Upgrade Or Find").GetComponentInChildren<Text>().text);
        Assert.False(Find<Button>("Power Up").interactable);
        Assert.NotEqual(Color.white, Find<SkeletonGraphic>("graphicSpine").color);
        Assert.NotNull(Find<Button>("Previous Hero"));
    }

    [Fact]
    public void PiecesGetTheUnitOrEvolveAndTooFewSayFind()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Hero Upgrade");
        Button upgrade = Find<Button>("Upgrade Or Find");
        // With too few pieces, the button opens a Find panel.
        HostLoop.Click(upgrade);
        Assert.Equal("Find", Find<Text>("Title").text);

        // Ten Archer pieces unlock the Archer and set the new-hero flag. Ten Warrior pieces evolve
        // the Warrior to rarity 2, whose next step needs 20.
        profile.AddQuantityItem(LobbyContent.ArcherCard, 10);
        profile.AddQuantityItem(LobbyContent.WarriorCard, 10);
        HostLoop.Click(Find<Button>("Next Hero"));
        Assert.Equal("Get Unit", upgrade.GetComponentInChildren<Text>().text);
        HostLoop.Click(upgrade);
        Assert.True(profile.IsThisHeroUnlocked((int)IDHeroes.ARCHER));
        Assert.True(GameMannager.IsHasNewHero);
        Assert.Equal(0, profile.GetQuantityItem(LobbyContent.ArcherCard));

        HostLoop.Click(Find<Button>("Previous Hero"));
        Assert.Equal("Evolve", upgrade.GetComponentInChildren<Text>().text);
        HostLoop.Click(upgrade);
        Assert.Equal(2, profile.GetHeroInventory((int)IDHeroes.WARRIOR).levelRarity);
        Assert.Equal(0, profile.GetQuantityItem(LobbyContent.WarriorCard));
        Assert.Equal("0/20", Find<Text>("pieceShow").text);

        HeroesInventory warrior = profile.GetHeroInventory((int)IDHeroes.WARRIOR);
        // At rarity 5 the button reads LEGENDED and is disabled.
        warrior.levelRarity = 5;
        profile.SaveHero(warrior);
        LoadLobbyAndOpen("Hero Upgrade");
        Assert.Equal("LEGENDED", Find<Button>("Upgrade Or Find").GetComponentInChildren<Text>().text);
        Assert.False(Find<Button>("Upgrade Or Find").interactable);
    }

    [Fact]
    public void PowerUpAndSkillUpgradeCostCoinsWithinTheirLimits()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Hero Upgrade");
        HeroesInventory warrior = profile.GetHeroInventory((int)IDHeroes.WARRIOR);
        // Without coins, Power Up opens a panel showing 4750 and leaves the level at 1. With 100
        // coins it raises the level to 2 and spends them all.
        HostLoop.Click(Find<Button>("Power Up"));
        Assert.Equal(1, warrior.level);
        Assert.Equal("4750", Find<Text>("Value").text);
        profile.AddCoin(100);
        HostLoop.Click(Find<Button>("Power Up"));
        Assert.Equal(2, warrior.level);
        Assert.Equal(0, profile.coin);

        HostLoop.Click(Find<Toggle>("Skills"));
        SkillGroup[] skills = Object.FindObjectsOfType<SkillGroup>();
        // The first skill costs 100 coins at level 1 and 200 at level 2. The second skill is
        // locked and has no button.
        Assert.Equal("Lv 1 - 100 coins", skills[0].GetComponentsInChildren<Text>(true).First(t => t.name == "txtLevelPrice").text);
        Assert.Equal("Locked", skills[1].GetComponentsInChildren<Text>(true).First(t => t.name == "txtLevelPrice").text);
        Assert.Null(skills[1].GetComponentsInChildren<Button>().FirstOrDefault());
        HostLoop.Click(skills[0].GetComponentInChildren<Button>());
        HostLoop.Click(Find<Button>("Upgrade Skill"));
        Assert.Equal(1, warrior.skillLevel[0]);
        profile.AddCoin(100);
        HostLoop.Click(Find<Button>("Upgrade Skill"));
        Assert.Equal(2, warrior.skillLevel[0]);
        Assert.Equal("Lv 2 - 200 coins", skills[0].GetComponentsInChildren<Text>(true).First(t => t.name == "txtLevelPrice").text);

        // At skill level 10, even 5000 coins do not upgrade further.
        warrior.skillLevel[0] = 10;
        profile.AddCoin(5000);
        HostLoop.Click(Find<Button>("Upgrade Skill"));
        Assert.Equal(10, warrior.skillLevel[0]);
    }

    [Fact]
    public void BuildUpNoticeShowsOnlyWhenSomethingCanBeDone()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Hero Deck");
        // With nothing to spend, no notice is shown.
        Assert.Null(Find<Transform>("Hero Notice"));

        // Each block undoes the previous condition before adding the next, so the notice is
        // checked for one condition at a time: 100 coins, a sword, ten Warrior pieces, level 100
        // with 5000 coins, or a new hero.
        profile.AddCoin(100);
        LoadLobbyAndOpen("Hero Deck");
        Assert.NotNull(Find<Transform>("Hero Notice"));

        profile.AddCoin(-100);
        profile.AddQuantityItem(LobbyContent.Sword, 1);
        LoadLobbyAndOpen("Hero Deck");
        Assert.NotNull(Find<Transform>("Hero Notice"));

        profile.AddQuantityItem(LobbyContent.Sword, -1);
        profile.AddQuantityItem(LobbyContent.WarriorCard, 10);
        LoadLobbyAndOpen("Hero Deck");
        Assert.NotNull(Find<Transform>("Hero Notice"));

        profile.AddQuantityItem(LobbyContent.WarriorCard, -10);
        HeroesInventory warrior = profile.GetHeroInventory((int)IDHeroes.WARRIOR);
        warrior.level = 100;
        profile.SaveHero(warrior);
        profile.AddCoin(5000);
        LoadLobbyAndOpen("Hero Deck");
        Assert.NotNull(Find<Transform>("Hero Notice"));

        profile.AddCoin(-5000);
        GameMannager.IsHasNewHero = true;
        LoadLobbyAndOpen("Hero Deck");
        Assert.NotNull(Find<Transform>("Hero Notice"));
    }
}
