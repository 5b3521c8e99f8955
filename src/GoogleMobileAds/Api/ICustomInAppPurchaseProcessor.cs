namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implement this interface and pass it into the ad when you want to handle
    /// processing in app purchases yourself.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the in app request.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
