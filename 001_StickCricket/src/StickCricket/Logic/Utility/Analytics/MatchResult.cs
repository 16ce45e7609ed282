/*
 * Analytics match outcomes: Won plus four other outcomes.
 */
namespace StickCricket.Logic.Utility.Analytics
{
    public enum MatchResult
    {
        LostConnection,
        KnockedOut,
        BowledOut,
        Won,
        LostTooEarly
    }
}
