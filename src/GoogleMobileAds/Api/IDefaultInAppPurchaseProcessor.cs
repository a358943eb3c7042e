namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines methods that respond to stock in-app purchase requests, such as
    /// the ability to purchase an in-app product from the Google Play Store
    /// or the Apple App Store.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a completed purchase made from the App Store or Google Play.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether the purchase is supported by the current developer's
        /// catalog of in-app products.
        /// </summary>
        /// <returns><c>true</c> if the purchase is valid; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the developer-provided base-64 encoded public key that is
        /// used to validate purchases made from the Google Play Store.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

    }
}
