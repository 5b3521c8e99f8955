namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender for targeting ads in an AdRequest. To learn how to create an AdRequest,
    /// see <see cref="GoogleMobileAds.Api.AdRequest.Builder.Builder"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
