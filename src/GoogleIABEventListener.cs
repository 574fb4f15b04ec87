/*
 * Listens to GoogleIABManager's purchase events only while enabled, subscribing in OnEnable and
 * unsubscribing in OnDisable, so a disabled listener gets no callbacks; a success is matched to
 * skus by product ID and failures are only logged.
 */
using UnityEngine;

/// <summary>
/// Billing results to the shop: skus[n] sells shop row n.
/// </summary>
public class GoogleIABEventListener : MonoBehaviour {

    public static string[] skus = {
        "credits_01",
        "credits_02",
        "credits_03",
        "credits_04",
        "credits_05",
        "credits_06",
        "credits_07",
    };

    void OnEnable() {
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
    }

    void OnDisable() {
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
    }

    void purchaseSucceededEvent(GooglePurchase purchase) {
        // An unknown product ID gives -1 and is dropped, as is any purchase that arrives while no
        // shop exists.
        int n = System.Array.IndexOf(skus, purchase.productId);
        if (n >= 0 && UIShop.Instance != null) {
            UIShop.Instance.InAppPurchaseSucceed(n);
        }
    }

    void purchaseFailedEvent(string error, int response) {
        Debug.LogWarning("purchaseFailedEvent: " + error);
    }
}
