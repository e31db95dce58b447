/// <summary>
/// The AdmobBannerSize enum represents the available ad sizes in a Admob banner ad.
/// </summary>
public enum AdmobBannerSize
{
    /// <summary>
    /// Banner is 0, the value of an unset field.
    /// </summary>
    Banner = 0,
    MediumRectangle = 1,
    IABBanner = 2,
    Leaderboard = 3,
    SmartBanner = 4,
}
