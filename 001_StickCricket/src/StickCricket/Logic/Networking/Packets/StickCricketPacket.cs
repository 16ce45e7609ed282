/*
 * Common base for the game's packets, converting PacketType into the uint Packet's constructor
 * takes.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public abstract class StickCricketPacket : Packet
    {
        public StickCricketPacket(PacketType type) : base((uint)type)
        {

        }

        public StickCricketPacket(byte[] bytes): base(bytes)
        {

        }
    }
}
