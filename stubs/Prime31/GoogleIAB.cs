// Stand-in for Prime31's Google in-app billing (billing service): every purchase answers unpaid.
using System;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public static class GoogleIAB
{
    public static void purchaseProduct(string sku, string developerPayload)
    {
        Debug.Log("[GoogleIAB] purchase " + sku);
        GoogleIABManager.purchaseFailed("unpaid", 1);
    }
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;

    /// <summary>Raised by no part of the stand-in: only a test's own call reports a payment.</summary>
    public static void purchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    internal static void purchaseFailed(string error, int response)
    {
        if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
    }
}
