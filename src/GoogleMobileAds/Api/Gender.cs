namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Value representing unknown gender.
        /// </summary>
        Unknown,
        
        /// <summary>
        /// Value representing masculine(male) gender.
        /// </summary>
        Male,
        
        /// <summary>
        /// Value representing feminine(female) gender.
        /// </summary>
        Female
    }
}
