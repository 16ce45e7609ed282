/*
 * Finds a local port number that no active TCP connection, TCP listener or UDP listener is using,
 * within a configurable range. GetAvailablePort gathers the in-use ports from the system's IP
 * global properties into one list. It then walks upward from the minimum and returns the first
 * number absent from that list. When none is found it throws NoPortsAvailableException.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

namespace StickCricket.Logic.Networking.Servers
{
    public class PortDetector
    {
        public class NoPortsAvailableException : Exception
        {
            public NoPortsAvailableException() {}
            public NoPortsAvailableException(string message) : base(message) {}
        }
        
        /// <summary>
        /// With only a minimum given, the upper bound is 65535, the highest TCP/UDP port number.
        /// </summary>
        public PortDetector(int minimumPortNumber)
        : this(minimumPortNumber, 65535)
        {
        }

        public PortDetector(int minimumPortNumber, int maximumPortNumber)
        {
            MinimumPortNumber = minimumPortNumber;
            MaximumPortNumber = maximumPortNumber;
        }

        private readonly int MinimumPortNumber;
        private readonly int MaximumPortNumber;
        
        public int GetAvailablePort()
        {
            var usedPortsInRange = getUsedPortsInRange();
            
            // Example: with range 8800 to 9800 and ports 8800 and 8801 in use, the loop returns
            // 8802.
            for (int port = MinimumPortNumber; port < MaximumPortNumber; port++)
            {
                if (!usedPortsInRange.Contains(port))
                    return port;
            }
            
            throw new NoPortsAvailableException($"No ports found in range [{MinimumPortNumber}:{MaximumPortNumber}]");
        }
        
        /// <summary>
        /// TCP and UDP ports share one list, so a port busy in either protocol is skipped. Sorting
        /// does not change the Contains checks.
        /// </summary>
        private List<int> getUsedPortsInRange()
        {
            var usedTcpPortsInRange = new List<int>();
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            setUsedTCPPorts(ipProperties, usedTcpPortsInRange);
            setUsedUDPPorts(ipProperties, usedTcpPortsInRange);

            usedTcpPortsInRange.Sort();
            
            return usedTcpPortsInRange;
        }

        private void setUsedTCPPorts(IPGlobalProperties ipProperties, List<int> usedTCPPortsInRange)
        {
            TcpConnectionInformation[] tcpConnInfoArray = ipProperties.GetActiveTcpConnections();
            foreach (TcpConnectionInformation tcpInfo in tcpConnInfoArray)
            {
                // Active connections are filtered by their local port, so outgoing connections
                // also mark a port as used.
                int port = tcpInfo.LocalEndPoint.Port;
                setUsedPortIfInRange(port, usedTCPPortsInRange);
            }
            
            IPEndPoint[] tcpEndPoints = ipProperties.GetActiveTcpListeners();
            foreach (IPEndPoint endpoint in tcpEndPoints)
            {
                int port = endpoint.Port;
                setUsedPortIfInRange(port, usedTCPPortsInRange);
            }
        }

        private void setUsedUDPPorts(IPGlobalProperties ipProperties, List<int> usedTCPPortsInRange)
        {
            IPEndPoint[] udpEndPoints = ipProperties.GetActiveUdpListeners();
            foreach (IPEndPoint endpoint in udpEndPoints)
            {
                int port = endpoint.Port;
                setUsedPortIfInRange(port, usedTCPPortsInRange);
            }
        }

        /// <summary>
        /// Both bounds are inclusive here, and duplicates are dropped so each port appears once.
        /// </summary>
        private void setUsedPortIfInRange(int port, List<int> usedTCPPortsInRange)
        {
            if (port < MinimumPortNumber) return;
            if (port > MaximumPortNumber) return;
            
            if (!usedTCPPortsInRange.Contains(port))
                usedTCPPortsInRange.Add(port);
        }
    }
}
