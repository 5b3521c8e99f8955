namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This represents an in app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id of the purchase..
        /// </summary>
        /// <value>The product id.</value>
        string ProductId
        {
            // Read-only. It names the product that RecordResolution will consume or cancel.
            get;
        }

        /// <summary>
        /// Records how to resolve the purchase.  This will consume or cancel the purchase.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
