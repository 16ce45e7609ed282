/*
 * A signal packet with no payload; only its type matters.
 */
namespace StickCricket.Logic.Networking.Packets
{
    public class ReadyForGame : StickCricketPacket
    {
        public ReadyForGame() : base(PacketType.ReadyForGame)
        {

        }
    }
}
