namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates the action being taken by the developer in
    /// response to an in-app purchase request.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Indicates that the purchase request could not properly be processed.
        /// </summary>
        Failure,

        /// <summary>
        /// Indicates that the developer has chosen to approve the request.
        /// </summary>
        Success,

        /// <summary>
        /// Indicates that the developer has chosen to cancel a request to
        /// purchase a product.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Indicates that the product ID associated with the request was
        /// not supported by the developer's application.
        /// </summary>
        InvalidProduct,
    }
}
