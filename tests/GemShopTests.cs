/*
 * Tests the lobby gem shop and the special offer popup against a billing store that tests can
 * steer. SetOnlinePriceForTest overrides a store price, and AnswerPaidForTest makes later
 * purchases succeed, so a click before it shows the failure message and grants nothing. The tests
 * also reload the lobby to check what has been saved: packs bought once, and the special offer's
 * hide-for-today choice.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GemShopTests : SceneTest
{
    [Fact]
    public void ShopListsPacksAndGrantsOnlyPaidPurchases()
    {
        // The overridden price is shown as given, while packs without an online price keep their
        // default label.
        BillingStore.Instance.SetOnlinePriceForTest("gem_large", "4,49 EUR");
        ProfileUserController profile = LoadLobby();
        PopUpManager.instance.AskForBuyGem();
        GemItem[] packs = UnityEngine.Object.FindObjectsOfType<GemItem>();
        Assert.Equal(5, packs.Length);
        Assert.Equal("Starter: 100 gems", TextOf(packs[0], "DescriptionText"));
        Assert.Equal("$0.99", TextOf(packs[0], "PriceText"));
        Assert.Equal("4,49 EUR", TextOf(packs[1], "PriceText"));
        Assert.Equal("Hot Pack", packs[2].GetComponentsInChildren<Image>().First(i => i.name == "_PreviewImg").sprite.name);
        // Only the third pack is marked hot, and the five packs make the list 300 units high.
        Assert.Equal(new[] { false, false, true, false, false }, packs.Select(p => p.transform.Find("hotObject").gameObject.activeSelf));
        Assert.Equal(300f, Find<RectTransform>("Packs").sizeDelta.y);

        HostLoop.Click(packs[0].GetComponentInChildren<Button>());
        Assert.Equal("The purchase did not go through.", Find<Text>("Content").text);
        Assert.Equal(0, profile.gem);

        BillingStore.Instance.AnswerPaidForTest();
        // The starter pack gives 100 gems and then hides. Pack 4 gives 50 gems plus stamina and
        // counts once toward the BUY_GEM_PACK daily quest.
        HostLoop.Click(packs[0].GetComponentInChildren<Button>());
        Assert.Equal(100, profile.gem);
        Assert.False(packs[0].gameObject.activeSelf);
        HostLoop.Click(packs[3].GetComponentInChildren<Button>());
        Assert.Equal(150, profile.gem);
        Assert.Equal(180, profile.stamina);
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.BUY_GEM_PACK));

        // After a reload only four packs are listed, because the starter pack stays bought.
        LoadLobby();
        PopUpManager.instance.AskForBuyGem();
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<GemItem>().Length);
    }

    [Fact]
    public void SpecialOfferShowsTodaysOfferBuysAndRemembersNotToday()
    {
        ProfileUserController profile = LoadLobby();
        HostLoop.Click(Find<Button>("Open Special Offer"));
        HostLoop.Frame();
        Assert.Null(Find<Transform>("Banner Heroes"));
        Assert.NotNull(Find<Transform>("Banner Gems"));
        Assert.Equal("3 in 1", Find<Image>("packTypeImage").sprite.name);
        Assert.Equal("$2.99", Find<Text>("txtPrice").text);
        // The countdown shows the hours left until midnight as two digits.
        TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
        Assert.StartsWith(string.Format("{0:00}:", left.Hours), Find<Text>("txtCounterTime").text);

        BillingStore.Instance.AnswerPaidForTest();
        // A paid offer leaves 800 gems and 120 stamina.
        HostLoop.Click(Find<Button>("Buy Offer"));
        Assert.Equal(800, profile.gem);
        Assert.Equal(120, profile.stamina);

        Assert.True(SpecialOffController.AllowShowToday());
        HostLoop.Click(Find<Toggle>("Not Today"));
        Assert.False(SpecialOffController.AllowShowToday());
        LoadLobby();
        HostLoop.Click(Find<Button>("Open Special Offer"));
        Assert.True(Find<Toggle>("Not Today").isOn);
        // Storing yesterday's date as the hide day, in DateTime.ToBinary form, lets the offer show
        // again.
        PlayerPrefs.SetString("SpecialOfferHideDay", DateTime.Today.AddDays(-1).ToBinary().ToString());
        Assert.True(SpecialOffController.AllowShowToday());
    }

    [Fact]
    public void SpecialOfferShowsEachContentWithItsPictureAndAmount()
    {
        LoadLobby();
        HostLoop.Click(Find<Button>("Open Special Offer"));
        StarterPackItemElement[] contents = UnityEngine.Object.FindObjectsOfType<StarterPackItemElement>();
        // The offer's contents are listed in order, gems first and then stamina, each with its
        // picture and amount.
        Assert.Equal(new[] { "Gem", "Stamina" }, contents.Select(c => c.GetComponentsInChildren<Image>().First(i => i.name == "avatar").sprite.name));
        Assert.Equal(new[] { "x800", "x60" }, contents.Select(c => TextOf(c, "txtAmountBonus")));
        Assert.Equal("Common Frame", contents[0].GetComponentsInChildren<Image>().First(i => i.name == "boarder").sprite.name);
    }
}
