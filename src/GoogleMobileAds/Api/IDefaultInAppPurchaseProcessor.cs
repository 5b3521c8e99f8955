namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implement this interface and pass it into the ad when you want to process the
    /// in app purchase completed event, but not handle the user taking action.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the completed in app purchase.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This determines if sku is a valid purchase target.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key.  You can use this implementation
        /// if you already implement the processing of the in app purchase completed.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey
        {
            // Read-only key, used only when this processor handles the completed purchase itself.
            get;
        }
    }
}
