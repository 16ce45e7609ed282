/*
 * Payload-free acknowledgement; the packet type alone conveys the message.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// Packet To Server
    /// </summary>
    public class ReservedPlayerSessionsAck : StickCricketPacket
    {
        public ReservedPlayerSessionsAck() : base(PacketType.ReservedPlayerSessionsAck)
        {
        }
    }
}
