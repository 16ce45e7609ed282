/*
 * Defines uint-backed packet identifiers with explicit values, mostly as request and response or
 * ready and start pairs numbered consecutively. The values are explicit, so reordering members
 * never changes a number.
 */
namespace StickCricket.Logic.Networking.Packets
{
    public enum PacketType : uint
    {
        ConnectToServer = 0,
        ConnectToServerResponse = 1,

        ConnectToGame = 2,
        ConnectToGameAck = 3,

        PlayerJoinedLobby = 4,
        PlayerLeftLobby = 5,

        GameData = 6,

        ReadyForOver = 7,
        OverStart = 8,

        ReadyForRound = 9,
        RoundStart = 10,

        PlayerRoundScore = 11,
        OverResults = 12,

        PlayerBallStrike = 13,

        PlayerStateChange = 14,

        LatencyUpdate = 15,

        ReadyForGame = 16,

        /// <summary>
        /// Game-server lookup takes 17 and its response 18, as the next free pair after
        /// ReadyForGame.
        /// </summary>
        FindGameServer = 17,
        FindGameServerResponse = 18,

        BowlerSelection = 19,

        BowlerDeliveryData = 20,

        AllPlayersReadyForGame = 21,

        ReservedPlayerSessions = 22,
        ReservedPlayerSessionsAck = 23,

        AddAIToGame = 24,
        AddAIToGameResponse = 25,
        
        /// <summary>
        /// Takes 26, the next value after 25. A new type needs a value not used above.
        /// </summary>
        ConnectToGameForMatchMaking = 26,
    }
}
