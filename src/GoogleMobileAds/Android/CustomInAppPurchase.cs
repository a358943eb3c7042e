/*
 * Exposes a Java purchase object through the plugin's custom in-app purchase interface by calling
 * its Java methods by name.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    class CustomInAppPurchase : ICustomInAppPurchase
    {

        private AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase)
        {
            this.purchase = purchase;
        }

        public string ProductId
        {
            get
            {
                return this.purchase.Call<string>("getProductId");
            }
        }

        public void RecordResolution(PurchaseResolutionType resolution)
        {
            // The enum goes to Java as its integer value.
            this.purchase.Call("recordResolution", (int)resolution);
        }
    }
}
