using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// To be sent from the server to the client. Lets clients already in a lobby
    /// know that a new player has joined that lobby.
    /// </summary>
    public class PlayerJoinedLobby : StickCricketPacket
    {
        public readonly PlayerData PlayerData;

        /// <summary>
        /// The whole payload is the joining player's data, with no surrounding framing.
        /// </summary>
        public PlayerJoinedLobby(PlayerData playerData) : base(PacketType.PlayerJoinedLobby)
        {
            PlayerData = playerData;
            Payload = PlayerData.ToBytes();
        }

        /// <summary>
        /// Parses the entire payload as one PlayerData.
        /// </summary>
        public PlayerJoinedLobby(byte[] bytes) : base(bytes)
        {
            PlayerData = PlayerData.FromBytes(Payload);
        }
    }
}
