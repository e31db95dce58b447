/// <summary>
/// Picks an analytics provider; zero means none, the others keep fixed values.
/// </summary>
public enum Analytics
{
    NoAnalytics = 0,
    Google = 16,
    Flurry = 17,
}
