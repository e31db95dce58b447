namespace GoogleMobileAds.Api
{
    #region Enums

    /// <summary>
    /// The Gender enum is used to specify the gender of the user for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the value of an unset field.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    #endregion

}
