namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines methods that respond to request notifications from a custom
    /// advertising network.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Examine an in-app purchase request from a custom advertising network and
        /// either approve or reject that purchase using the provided object.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
