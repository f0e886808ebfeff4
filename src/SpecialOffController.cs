/*
 * Sets up the special offer on Awake: the view gets this controller, the banner and the online
 * price or, when none comes back, the local price, and a pack element is made for each of gems and
 * stamina above zero. While enabled it shows the time left to midnight each second; buying goes
 * through InAppShop.BuyProduct.
 */
using System;
using UnityEngine;

/// <summary>
/// Today's special offer: one of the shop's packs with its banner and mark, the time left until
/// the day ends, and a purchase through InAppShop. "Don't show today" is kept with today's date.
/// </summary>
public class SpecialOffController : MonoBehaviour
{
    private const string keyHideDay = "SpecialOfferHideDay";

    [SerializeField]
    private GemData offer;
    [SerializeField]
    private int bannerIndex;
    [SerializeField]
    private bool is3in1;
    [SerializeField]
    private StarterPackItemElement packItemElement;
    [SerializeField]
    private Transform packContentParent;
    private SpecialOfferView offerView;

    public static bool AllowShowToday()
    {
        // The offer shows unless the stored hide day equals today's ToBinary text, so a hide set
        // yesterday stops counting at midnight.
        return PlayerPrefs.GetString(keyHideDay) != DateTime.Today.ToBinary().ToString();
    }

    private void Awake()
    {
        offerView = GetComponent<SpecialOfferView>();
        offerView.InitData(this);
        string price = BillingStore.Instance.GetOnlinePrice(offer.id);
        offerView.ShowOffer(bannerIndex, is3in1, price ?? offer.priceLocal);
        ShowPackContent(BaseDataUserID.ID_GEM, offer.amountGem);
        ShowPackContent(BaseDataUserID.ID_STAMINA, offer.amountStamina);
    }

    private void ShowPackContent(BaseDataUserID id, int amount)
    {
        // A zero amount adds no element; a gem-only pack shows a single entry.
        if (amount == 0)
            return;
        StarterPackItemElement element = Instantiate<StarterPackItemElement>(packItemElement);
        // worldPositionStays false keeps the element's local layout values under the new parent.
        element.transform.SetParent(packContentParent, false);
        DataController controller = DataController.Instance;
        element.SetDataAvatar(controller.GetBaseItemAvatar((int)id), controller.dataResource.listBorderRarity[(int)Rarity.COMMON], amount);
    }

    private void OnEnable()
    {
        InvokeRepeating("ShowTime", 0f, 1f);
    }

    private void OnDisable()
    {
        CancelInvoke("ShowTime");
    }

    private void ShowTime()
    {
        // Hours stays below 24 here; at 21:30:15 the text reads 02:29:45.
        TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
        offerView.ShowTimeCD(string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds));
    }

    public void RequestBuyProduct()
    {
        InAppShop.instance.BuyProduct(offer.id);
    }

    public void OnToggleTodayChange(bool isOn)
    {
        // Turning the toggle off deletes the key, so AllowShowToday is true again the same day.
        if (isOn)
            PlayerPrefs.SetString(keyHideDay, DateTime.Today.ToBinary().ToString());
        else
            PlayerPrefs.DeleteKey(keyHideDay);
    }
}
