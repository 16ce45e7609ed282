/*
 * Lists connectivity levels in rising order, from None at 0 to High at 4.
 */
namespace StickCricket.Logic.Networking
{
    public enum ConnectivityState : ushort
    {
        None = 0,
        Low = 1,
        OK = 2,
        Good = 3,
        High = 4
    }
}
