/*
 * Checks the market, chest and inventory screens of the lobby. Each test loads the lobby and opens
 * a screen with Open. It then reads slot rows found with FindObjectsOfType through TextOf, which
 * looks at named Text children. Stored due times such as MarketNextTimeSave and
 * OpenChestCounterSave0 are set one second into the past. That makes the next update treat the
 * refresh or key regen as overdue.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MarketChestInventoryTests : SceneTest
{
    [Fact]
    public void MarketSellsAtDoublingPricesRerollsAndKeepsItsList()
    {
        ProfileUserController profile = LoadLobby();
        Assert.NotNull(Find<Transform>("Market Notice"));
        Open("Market");
        Assert.Null(Find<Transform>("Market Notice"));
        MarketElement[] slots = UnityEngine.Object.FindObjectsOfType<MarketElement>();
        // The market offers ten slots. The first holds one of two cards at 4000, and the second
        // always holds the mage card at 30.
        Assert.Equal(10, slots.Length);
        Assert.Contains(TextOf(slots[0], "nameItem"), new[] { "Warrior Card", "Archer Card" });
        Assert.Equal("4000", TextOf(slots[0], "textCost"));
        Assert.Equal("Mage Card", TextOf(slots[1], "nameItem"));
        Assert.Equal("30", TextOf(slots[1], "textCost"));
        Assert.Equal(new[] { "1500", "3000", "100", "200" }, slots.Skip(2).Take(4).Select(s => TextOf(s, "textCost")));
        Assert.Contains(TextOf(slots[5], "nameItem"), new[] { "Dragon Armor", "Sun Crown" });

        // With no coins, buying the 3000 slot opens the exchange pop-up instead.
        HostLoop.Click(slots[3].GetComponentInChildren<Button>());
        Assert.Equal("4750", Find<Text>("Value").text);
        profile.AddCoin(4000);
        HostLoop.Click(slots[3].GetComponentInChildren<Button>());
        // After 4000 coins are added, the purchase leaves 4000 - 3000 = 1000 and grants one of two
        // items. The slot's price then doubles from 3000 to 6000.
        Assert.Equal(1000, profile.coin);
        Assert.Equal(1, profile.GetQuantityItem(LobbyContent.Shield) + profile.GetQuantityItem(LobbyContent.Bow));
        Assert.Equal("1", TextOf(slots[3], "amountItem"));
        Assert.Equal("6000", TextOf(slots[3], "textCost"));
        // The 30-gem slot with no gems opens the gem window.
        HostLoop.Click(slots[1].GetComponentInChildren<Button>());
        Assert.NotNull(Find<Transform>("Gem Window"));

        string[] names = slots.Select(s => TextOf(s, "nameItem")).ToArray();
        // After a reload the market keeps the same names and the doubled price, and the notice
        // stays off.
        LoadLobby();
        Assert.Null(Find<Transform>("Market Notice"));
        Open("Market");
        slots = UnityEngine.Object.FindObjectsOfType<MarketElement>();
        Assert.Equal(names, slots.Select(s => TextOf(s, "nameItem")));
        Assert.Equal("6000", TextOf(slots[3], "textCost"));

        HostLoop.Click(Find<Button>("Update List"));
        // Confirming a list update with no gems changes nothing.
        HostLoop.Click(Find<Button>("Yes"));
        Assert.Equal("6000", TextOf(slots[3], "textCost"));
        profile.AddGem(30);
        HostLoop.Click(Find<Button>("Update List"));
        HostLoop.Click(Find<Button>("Yes"));
        // With 30 gems the update spends them all and resets the doubled price to 3000.
        Assert.Equal(0, profile.gem);
        Assert.Equal("3000", TextOf(slots[3], "textCost"));

        // An overdue refresh time brings the notice back; opening the market restarts the
        // countdown at 60:00 and stores a due time over 59 minutes ahead.
        PlayerPrefs.SetString("MarketNextTimeSave", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        LoadLobby();
        Assert.NotNull(Find<Transform>("Market Notice"));
        Open("Market");
        Assert.Equal("Update time : 60:00", Find<Text>("textTimeCountDown").text);
        Assert.True(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MarketNextTimeSave"))) > DateTime.Now.AddMinutes(59));
    }

    [Fact]
    public void ChestsOpenWithKeysOrMoneyRollRewardsAndRegenKeys()
    {
        ProfileUserController profile = LoadLobby();
        Assert.NotNull(Find<Transform>("Chests Notice"));
        Open("Chests");
        ChestElement[] chests = UnityEngine.Object.FindObjectsOfType<ChestElement>();
        Assert.Equal("Gold Chest", TextOf(chests[0], "txtNameChest"));
        Assert.Equal(1, profile.commonKey);
        Assert.Equal(1, profile.mysteryKey);
        // The new profile starts with 2 of item 14, which the regen step below raises to 3.
        Assert.Equal(2, profile.GetQuantityItem(14));
        HostLoop.Run(1.1f);
        Assert.Equal("1", TextOf(chests[0], "Keys"));
        Assert.Equal("FREE", TextOf(chests[0], "Label"));
        Assert.Equal("Free", TextOf(chests[0], "txtTimeCounter"));

        HostLoop.Click(chests[0].GetComponentsInChildren<Button>().First(b => b.name == "Open x1"));
        // The free open spends the common key and counts one gold-chest quest step; the next
        // single open then shows a price of 2000.
        Assert.Equal(0, profile.commonKey);
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST));
        Assert.Equal("2000", TextOf(chests[0], "Label"));
        HostLoop.Run(2.1f);
        // After about two seconds one reward row is shown for the single open.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<RewardChestElement>());
        Assert.EndsWith("Until Free", TextOf(chests[0], "txtTimeCounter"));

        Button ten = chests[0].GetComponentsInChildren<Button>().First(b => b.name == "Open x10");
        HostLoop.Click(ten);
        // Ten opens with no coins open the exchange pop-up.
        Assert.NotNull(Find<Transform>("Exchange"));
        profile.AddCoin(18000);
        HostLoop.Click(ten);
        // 18000 coins are spent exactly, less than ten single opens at 2000 (20000). The quest
        // count rises by one per click, not per chest.
        Assert.Equal(0, profile.coin);
        Assert.Equal(2, profile.GetQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST));
        Assert.True(profile.GetQuantityItem(LobbyContent.Ring) + profile.GetQuantityItem(LobbyContent.Amulet) >= 1);
        HostLoop.Run(2.1f);
        // The ten-open shows ten reward rows, replacing the earlier single one.
        Assert.Equal(10, UnityEngine.Object.FindObjectsOfType<RewardChestElement>().Length);

        Button mysteryOne = chests[1].GetComponentsInChildren<Button>().First(b => b.name == "Open x1");
        HostLoop.Click(mysteryOne);
        Assert.Equal(0, profile.mysteryKey);
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.OPEN_MYSTERY_CHEST));
        HostLoop.Click(mysteryOne);
        // A second mystery open with no key left opens the gem window.
        Assert.NotNull(Find<Transform>("Gem Window"));

        PlayerPrefs.SetString("OpenChestCounterSave0", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        HostLoop.Run(1.1f);
        // An overdue regen time grants the common key back and raises item 14 from 2 to 3.
        Assert.Equal(1, profile.commonKey);
        Assert.Equal(3, profile.GetQuantityItem(14));

        LoadLobby();
        Assert.NotNull(Find<Transform>("Chests Notice"));
        profile.AddCommonKey(-1);
        // With the key removed and item 14 raised by two, an overdue regen grants no key and the
        // counter reads Out Of Free.
        profile.AddQuantityItem(14, 2);
        PlayerPrefs.SetString("OpenChestCounterSave0", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        Open("Chests");
        HostLoop.Run(1.1f);
        Assert.Equal(0, profile.commonKey);
        Assert.Equal("Out Of Free", TextOf(UnityEngine.Object.FindObjectsOfType<ChestElement>()[0], "txtTimeCounter"));
        LoadLobby();
        // With no key left, the reloaded lobby shows no chest notice.
        Assert.Null(Find<Transform>("Chests Notice"));
    }

    [Fact]
    public void InventoryShowsPiecesAgainstNeedAndOwnedItemsPerTab()
    {
        ProfileUserController profile = LoadLobby();
        profile.AddQuantityItem(LobbyContent.Cap, 2);
        Open("Inventory");
        InventoryCardElement[] heroes = UnityEngine.Object.FindObjectsOfType<InventoryCardElement>();
        // Three hero rows show pieces owned against pieces needed, each starting at zero.
        Assert.Equal(new[] { "0/10", "0/10", "0/20" }, heroes.Select(h => TextOf(h, "txtAmount")));
        Assert.Equal(new[] { "Card 1", "Card 0", "Card 1" }, heroes.Select(h => h.GetComponentsInChildren<Image>().First(i => i.name == "imgBorder").sprite.name));
        Assert.Same(Find<RectTransform>("heroPanel"), Find<ScrollRect>("scroller").content);

        profile.AddQuantityItem(LobbyContent.MageCard, 10);
        HostLoop.Click(Find<Button>("Close"));
        Open("Inventory");
        Assert.Equal("10/20", TextOf(heroes[2], "txtAmount"));
        // The slider shows 10 / 20 = 0.5 of the pieces needed.
        Assert.Equal(0.5f, heroes[2].GetComponentInChildren<Slider>().value);

        HostLoop.Click(Find<Button>("Items Tab"));
        InventoryItemElement[] items = UnityEngine.Object.FindObjectsOfType<InventoryItemElement>();
        // The items tab lists the only owned item, the 2 caps added at the start.
        Assert.Equal("2", TextOf(items.Single(), "txtAmount"));
        // Find no longer sees heroPanel, and the scroller's content switches to itemPanel.
        Assert.Null(Find<RectTransform>("heroPanel"));
        Assert.Same(Find<RectTransform>("itemPanel"), Find<ScrollRect>("scroller").content);
        HostLoop.Click(Find<Button>("Heroes Tab"));
        Assert.NotNull(Find<RectTransform>("heroPanel"));
    }
}
