using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// To be sent from the server the the client. Lets the client know that all connected players
    /// are ready to go for the game.
    /// </summary>
    public class AllPlayersReadyForGame : StickCricketPacket
    {
        /// <summary>
        /// Carries no payload. The packet type alone signals that every connected player is ready.
        /// </summary>
        public AllPlayersReadyForGame() : base(PacketType.AllPlayersReadyForGame)
        {
        }
    }
}
