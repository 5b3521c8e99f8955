namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a result from an in app purchase which has completed.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId
        {
            // Read-only. It names the product that FinishPurchase consumes or records.
            get;
        }

        /// <summary>
        /// Finish the purchase this will consume (if consumable) or record (if not consumable)
        /// the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
