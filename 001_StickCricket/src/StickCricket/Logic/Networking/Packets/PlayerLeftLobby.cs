using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// To be sent from the server to the client. Lets clients already in a lobby
    /// know that a player has left.
    /// </summary>
    public class PlayerLeftLobby : StickCricketPacket
    {
        public readonly PlayerData PlayerData;

        /// <summary>
        /// The payload is the departing player's data and nothing else.
        /// </summary>
        public PlayerLeftLobby(PlayerData playerData) : base(PacketType.PlayerLeftLobby)
        {
            PlayerData = playerData;
            Payload = PlayerData.ToBytes();
        }

        public PlayerLeftLobby(byte[] bytes) : base(bytes)
        {
            PlayerData = PlayerData.FromBytes(Payload);
        }
    }
}
