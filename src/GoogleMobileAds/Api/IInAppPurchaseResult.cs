namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the interface for receiving the result of a request to complete an
    /// in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID that is being purchased.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Records that the developer has processed the purchase request.
        /// </summary>
        void FinishPurchase();
    }
}
