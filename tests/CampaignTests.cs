/*
 * Drives the lobby's campaign screens with real clicks and checks what they show against progress
 * seeded in PlayerPrefs. Each test sets stars per level with Stars, reloads the lobby so the
 * campaign reads them, opens a chapter with OpenChapter, and then inspects LevelElement,
 * RewardElement and named UI objects. Seeding has to happen before LoadLobbyAndOpen, or the screen
 * shows the old progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CampaignTests : SceneTest
{
    /// <summary>
    /// Writes the star count under the key that StringHelper.keyLevelId builds from level and
    /// difficulty, so one level can hold separate NORMAL and Elite results.
    /// </summary>
    private static void Stars(int level, int stars, LevelDifficult difficulty = LevelDifficult.NORMAL)
    {
        PlayerPrefs.SetInt(StringHelper.keyLevelId(level, difficulty), stars);
    }

    /// <summary>
    /// Clicks the chapter button at the given index, then runs 0.3 seconds of frames so the book
    /// has opened before anything is looked up.
    /// </summary>
    private static void OpenChapter(int index)
    {
        HostLoop.Click(Object.FindObjectsOfType<ChapterElement>()[index].GetComponent<Button>());
        HostLoop.Run(0.3f);
    }

    /// <summary>
    /// The tests index this array and expect it in level order, so position 0 is level 1.
    /// </summary>
    private static LevelElement[] Levels()
    {
        return Object.FindObjectsOfType<LevelElement>();
    }

    [Fact]
    public void ChaptersOpenInOrderAndTheBookShowsTheReachableLevels()
    {
        // With no stars saved, only the first chapter can be opened.
        LoadLobbyAndOpen("Campaign");
        ChapterElement[] chapters = Object.FindObjectsOfType<ChapterElement>();
        Assert.True(chapters[0].GetComponent<Button>().interactable);
        Assert.False(chapters[1].GetComponent<Button>().interactable);

        // Two levels played makes three levels reachable: the two played ones and the next one.
        Stars(1, 2);
        Stars(2, 1);
        LoadLobbyAndOpen("Campaign");
        OpenChapter(0);
        Assert.Equal("Chapter 1 The Border", Find<Text>("chapterName").text);
        Assert.Equal("The story of The Border", Find<Text>("storyText").text);
        Assert.Equal(3, Levels().Length);
        // Counts the active children under each level's starParent, which gives the stars earned:
        // 2, 1 and 0 for the seeded levels.
        Assert.Equal(new[] { 2, 1, 0 }, Levels().Select(l => l.transform.Find("starParent").Cast<Transform>().Count(s => s.gameObject.activeSelf)));
        // The focus glow is parented to the next level to play, the third one.
        Assert.Same(Levels()[2].transform, Find<Transform>("glowFocus").parent);
        Assert.Equal("9", Find<Text>("expReward").text);
        Assert.Equal("300", Find<Text>("coinReward").text);
        Assert.NotNull(Find<Transform>("objectGem"));

        // A single star on level 3 is enough for the second chapter to become clickable after a
        // reload.
        Stars(3, 1);
        LoadLobbyAndOpen("Campaign");
        Assert.True(Object.FindObjectsOfType<ChapterElement>()[1].GetComponent<Button>().interactable);
    }

    [Fact]
    public void LevelsShowRewardsDifficultiesAndChapterMoves()
    {
        // Level 1 gets three stars so that the raid button can be checked on it.
        Stars(1, 3);
        Stars(2, 1);
        Stars(3, 1);
        LoadLobbyAndOpen("Campaign");
        OpenChapter(0);
        // The first chapter has no previous button.
        Assert.Null(Find<Button>("previousBtn"));
        Assert.NotNull(Find<Button>("nextBtn"));

        HostLoop.Click(Levels()[0].GetComponent<Button>());
        HostLoop.Run(0.3f);
        RewardElement[] rewards = Object.FindObjectsOfType<RewardElement>();
        Assert.Equal(new[] { "Wooden Sword", "Magic Ring", "Warrior" }, rewards.Select(r => r.GetComponentsInChildren<Image>().First(i => i.name != "bounder").sprite.name));
        Assert.Null(Find<Transform>("objectGem"));
        Assert.NotNull(Find<Button>("btnRaid"));
        // Level 2 has only one star, and its raid button is expected to be gone.
        HostLoop.Click(Levels()[1].GetComponent<Button>());
        Assert.Null(Find<Button>("btnRaid"));

        // Switching to Elite shows one level, and its exp reward (13) differs from the NORMAL one.
        HostLoop.Click(Find<Toggle>("Elite"));
        Assert.Single(Levels());
        Assert.Equal("13", Levels()[0].GetComponentsInChildren<Text>().First(t => t.name == "txtExp").text);
        HostLoop.Click(Find<Toggle>("Normal"));
        Assert.Equal(3, Levels().Length);

        HostLoop.Click(Find<Button>("nextBtn"));
        Assert.Equal("Chapter 2 The Dark Forest", Find<Text>("chapterName").text);
        Assert.Null(Find<Button>("nextBtn"));
        HostLoop.Click(Find<Button>("previousBtn"));
        Assert.Equal("Chapter 1 The Border", Find<Text>("chapterName").text);
    }

    [Fact]
    public void ReadyPanelChangesCrewAndSkillAndPlaySpendsStamina()
    {
        ProfileUserController profile = LoadLobbyAndOpen("Campaign");
        // Stamina is zeroed after the lobby loads, so the first Start cannot be paid for.
        Constant.SetInt(USER_DATA.USER_DATA_CURRENT_STAMINA, 0);
        OpenChapter(0);
        HostLoop.Click(Find<Button>("playBtn"));
        Assert.Equal("Warrior", Find<Image>("Hero 1").sprite.name);
        Assert.False(Find<Button>("Crew 1").interactable);
        Assert.True(Find<Button>("Start").interactable);

        // The second crew is empty, so Hero 1 disappears and Start is disabled until Crew 1 is
        // chosen again.
        HostLoop.Click(Find<Button>("Crew 2"));
        Assert.Null(Find<Image>("Hero 1"));
        Assert.False(Find<Button>("Start").interactable);
        HostLoop.Click(Find<Button>("Skill 2"));
        // The second skill button maps to idSkillBuilder 1.
        Assert.Equal(1, profile.idSkillBuilder);
        Assert.False(Find<Button>("Skill 2").interactable);
        HostLoop.Click(Find<Button>("Crew 1"));

        // With 0 stamina, Start opens a panel whose Value reads 120 instead of starting the level.
        // After 20 stamina is added, Start spends 7, leaving 20 - 7 = 13, and loads the gameplay
        // scene for level 1 on NORMAL.
        HostLoop.Click(Find<Button>("Start"));
        Assert.Equal("120", Find<Text>("Value").text);
        profile.AddStamina(20);
        HostLoop.Click(Find<Button>("Start"));
        Assert.Equal(13, profile.stamina);
        Assert.Equal(1, GameMannager.currentLevelCampaignId);
        Assert.Equal(LevelDifficult.NORMAL, GameMannager.levelDifficult);
        Assert.Equal("01 SceneGamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RaidSpendsStaminaGrantsAndRollsEachDrop()
    {
        Stars(1, 3);
        ProfileUserController profile = LoadLobbyAndOpen("Campaign");
        Constant.SetInt(USER_DATA.USER_DATA_CURRENT_STAMINA, 0);
        OpenChapter(0);
        HostLoop.Click(Levels()[0].GetComponent<Button>());
        // With no exp yet, pressing raid opens no Raid panel.
        HostLoop.Click(Find<Button>("btnRaid"));
        Assert.Null(Find<Transform>("Raid"));
        profile.AddExp(50);
        HostLoop.Frame();
        // Adding 50 exp and letting one frame pass brings up an object named board.
        Assert.NotNull(Find<Transform>("board"));
        // The assertions below imply 100 stamina before the first raid. Each raid costs 7 and
        // gives 100 coins and 7 exp, so raid 1 leaves 93 stamina, 1100 coins and 57 exp, and raid
        // 2 leaves 86, 1200 and 64.
        profile.AddStamina(80);

        for (int raid = 1; raid <= 2; raid++)
        {
            HostLoop.Click(raid == 1 ? Find<Button>("btnRaid") : Find<Button>("Raid Again"));
            HostLoop.Run(1.1f);
            Assert.Equal(100 - 7 * raid, profile.stamina);
            Assert.Equal(1000 + 100 * raid, profile.coin);
            Assert.Equal(50 + 7 * raid, Constant.GetInt(USER_DATA.USER_DATA_PLAYER_EXP));
            Assert.Equal("+ 100", Find<Text>("txtCoinBonus").text);
            Assert.False(GameMannager.isWillShowAnim);
            RewardItemElement[] drops = Object.FindObjectsOfType<RewardItemElement>();
            Assert.Equal(3, drops.Length);
            // A drop counts as rolled when its image is tinted white.
            bool[] hit = drops.Select(d => d.GetComponentInChildren<Image>().color == Color.white).ToArray();
            // Item counts are checked only after the first raid, because the second raid's rolls
            // add on top of them.
            if (raid == 1)
            {
                Assert.Equal(hit[0] ? 2 : 0, profile.GetQuantityItem(LobbyContent.WarriorCard));
                Assert.Equal(hit[1] ? 1 : 0, profile.GetQuantityItem(LobbyContent.Sword));
                Assert.Equal(hit[2] ? 1 : 0, profile.GetQuantityItem(LobbyContent.Ring));
            }
        }
    }
}
