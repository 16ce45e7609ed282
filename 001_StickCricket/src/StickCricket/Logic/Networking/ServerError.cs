/*
 * Declares uint-backed server errors, where None is 0, the default.
 */
namespace StickCricket.Logic.Networking
{
    public enum ServerError : uint
    {
        None = 0,
        FailedToConnect = 1,
        IncompatibleVersion = 2,
        Disconnected = 3,
        NoInternet = 4
    }
}
