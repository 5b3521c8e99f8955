namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Purchase resolution type - decides how to handle the purchase.
    /// </summary>
    public enum PurchaseResolutionType 
    {
        /// <summary>
        /// The purchase failed and is not considered owned or consumed.
        /// </summary>
        Failure, 

        /// <summary>
        /// The purchase succeeded and is now owned or consumed depending on the product.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled and not considered owned or consumed.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product is invalid will not be considered purchased.
        /// </summary>
        InvalidProduct
    }
}
