/*
 * Lights the shop badge when the market has no saved next-refresh time, or when that time, stored
 * as a DateTime binary string, has passed. Clicking a ButtonObject on the same object, if one
 * exists, hides the badge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class ShopNotice : LobbyNotification
{
    [SerializeField]
    private GameObject objectNotice;
    private void Awake()
    {
        ButtonObject btn = GetComponent<ButtonObject>();
        if (btn != null) btn.delegateOnButtonClick += OffNoti;
    }

    public override bool IsAllowNotice()
    {
        if (!PlayerPrefs.HasKey("MarketNextTimeSave")) return true;

        TimeSpan span = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MarketNextTimeSave"))) - DateTime.Now;
        if (span.TotalSeconds <= 0) return true;

        return false;
    }
    public override void ShowNotification()
    {
        objectNotice.SetActive(true);
    }
    private void OffNoti()
    {
        objectNotice.SetActive(false);
    }
}
