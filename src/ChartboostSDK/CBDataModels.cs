/*
 * Declares Chartboost option enums for status bar handling, click error kinds and level types.
 */
namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore = 0,

        RespectButtons = 1,

        Respect = 2
    };

    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    public enum CBLevelType
    {
        /// <summary>
        /// Level type values start at one, not zero.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        CURRENT_AREA = 2,

        CHARACTER_LEVEL = 3,

        OTHER_SEQUENTIAL = 4,

        OTHER_NONSEQUENTIAL = 5
    }
}
