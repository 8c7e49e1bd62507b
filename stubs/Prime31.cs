// Stand-in for Prime31's billing plug-in (Google Play billing). No store can be reached: every
// purchase answers unpaid, reported to its caller as a failed purchase.
using System;
using UnityEngine;

namespace Prime31
{
    public class MonoBehaviourGUI : MonoBehaviour { }

    public static class GoogleIAB
    {
        /// <summary>Raised with the product id when the store reports a purchase paid.</summary>
        public static event Action<string> purchaseSucceededEvent;
        /// <summary>Raised with the product id and the store's error when a purchase is not paid.</summary>
        public static event Action<string, string> purchaseFailedEvent;

        public static void init(string publicKey) { Debug.Log("GoogleIAB: billing started"); }

        public static void queryInventory(string[] skus) { Debug.Log("GoogleIAB: asked for " + string.Join(", ", skus)); }

        public static void purchaseProduct(string sku)
        {
            Debug.Log("GoogleIAB: buying " + sku);
            if (purchaseFailedEvent != null) purchaseFailedEvent(sku, "no store can be reached: unpaid");
        }
    }
}
