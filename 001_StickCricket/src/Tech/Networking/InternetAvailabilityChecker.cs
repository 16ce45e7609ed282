/*
 * Reports whether the internet is reachable by opening a blocking read of a public Google
 * endpoint. Any exception from the request yields false.
 */
using System.Net;

namespace Tech.Networking
{
    public static class InternetAvailabilityChecker
    {
        public static bool IsInternetConnectionAvailable()
        {
            return canConnectToGoogle();
        }
        
        private static bool canConnectToGoogle()
        {
            try
            {
                using( WebClient webClient = new WebClient() )
                {
                    using( webClient.OpenRead("http://clients3.google.com/generate_204") )
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
