// Stand-in for the app store's billing service. Every purchase answers unpaid (failed); only a
// test's own call may make it answer paid. It knows no online prices unless a test gives one.
using System;
using System.Collections.Generic;

public class BillingStore
{
    private static readonly BillingStore instance = new BillingStore();
    private readonly Dictionary<string, string> onlinePrices = new Dictionary<string, string>();
    private bool paid;

    public static BillingStore Instance
    {
        get { return instance; }
    }

    public void Purchase(string productId, Action<string, bool> onResult)
    {
        onResult(productId, paid);
    }

    /// <summary>The store's price text for the product, or null when it has none.</summary>
    public string GetOnlinePrice(string productId)
    {
        string price;
        return onlinePrices.TryGetValue(productId, out price) ? price : null;
    }

    /// <summary>For tests only: purchases answer paid from now on.</summary>
    public void AnswerPaidForTest()
    {
        paid = true;
    }

    /// <summary>For tests only: the store reports this price for the product.</summary>
    public void SetOnlinePriceForTest(string productId, string price)
    {
        onlinePrices[productId] = price;
    }

    internal void Clear()
    {
        paid = false;
        onlinePrices.Clear();
    }
}
