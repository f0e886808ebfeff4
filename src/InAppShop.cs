using UnityEngine;

/// <summary>
/// The gem shop's controller: fills the shop with the packs and their online prices, and asks the
/// store to buy one. A paid purchase grants the pack's gems, stamina and daily-quest counter and
/// hides a pack that can be bought once; an unpaid one grants nothing.
/// </summary>
public class InAppShop : MonoBehaviour
{
    public static InAppShop instance;

    private const string keyBought = "InAppBought{0}";
    private InAppView inAppView;
    private GemData[] gemDatas;

    private void Awake()
    {
        instance = this;
        inAppView = GetComponent<InAppView>();
        gemDatas = GetComponent<InAppData>().gemDatas;
    }

    private void Start()
    {
        for (int i = 0; i < gemDatas.Length; i++)
        {
            inAppView.InitItems(gemDatas[i]);
            string price = BillingStore.Instance.GetOnlinePrice(gemDatas[i].id);
            if (price != null)
                inAppView.InitPrice(i, price);
            if (gemDatas[i].isOnlyBuyOnce && PlayerPrefs.HasKey(string.Format(keyBought, gemDatas[i].id)))
                inAppView.RemoveElement(i);
        }
        inAppView.ReScaleGrid(gemDatas.Length);
    }

    public void BuyProduct(string id)
    {
        BillingStore.Instance.Purchase(id, OnPurchased);
    }

    private void OnPurchased(string id, bool isPaid)
    {
        if (!isPaid)
        {
            PopUpManager.instance.ShowComfirm("Purchase", "The purchase did not go through.");
            return;
        }
        int index = System.Array.FindIndex(gemDatas, data => data.id == id);
        GemData gem = gemDatas[index];
        ProfileUserController profile = DataController.Instance.userController;
        profile.AddGem(gem.amountGem);
        profile.AddStamina(gem.amountStamina);
        if (gem.isRewardAtDailyQuest)
            profile.AddQuantityItem((int)gem.typeAddDailyQuest, 1);
        if (gem.isOnlyBuyOnce)
        {
            PlayerPrefs.SetInt(string.Format(keyBought, id), 1);
            inAppView.RemoveElement(index);
        }
        PopUpManager.instance.ShowComfirm("Purchase", gem.descriptText);
    }
}
