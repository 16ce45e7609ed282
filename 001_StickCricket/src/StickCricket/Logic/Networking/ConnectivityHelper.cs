/*
 * Maps a latency in milliseconds to a ConnectivityState using inclusive upper bounds: up to 70 is
 * High, up to 175 Good, up to 220 OK, and anything higher Low. So 175 gives Good and 176 gives OK.
 */
namespace StickCricket.Logic.Networking
{
    public static class ConnectivityHelper
    {
        public const int LatencyInMilliSecondsForHighConnectivity = 70;
        public const int LatencyInMilliSecondsForGoodConnectivity = 175;
        public const int LatencyInMilliSecondsForOKConnectivity = 220;

        public static ConnectivityState ConnectivityFromLatency(int latencyInMilliSeconds, bool isDisconnected)
        {
            // Disconnection is checked first, so it overrides any latency value.
            if (isDisconnected)
            {
                return ConnectivityState.None;
            }
            else if (latencyInMilliSeconds <= LatencyInMilliSecondsForHighConnectivity)
            {
                return ConnectivityState.High;
            }
            else if (latencyInMilliSeconds <= LatencyInMilliSecondsForGoodConnectivity)
            {
                return ConnectivityState.Good;
            }
            else if (latencyInMilliSeconds <= LatencyInMilliSecondsForOKConnectivity)
            {
                return ConnectivityState.OK;
            }
            else
            {
                return ConnectivityState.Low;
            }
        }
    }
}
