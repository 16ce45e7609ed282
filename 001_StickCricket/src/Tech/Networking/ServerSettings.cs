namespace Tech.Networking
{
    /// <summary>
    /// Shared connection settings. Live and development use separate addresses, port ranges and
    /// service ports, so both sides of a connection must pick the same environment.
    /// </summary>
    public class ServerSettings
    {
        public const int MaxNumberOfClient = 15000;

        //LIVE
        public static string LiveServerIPAddress { get; set; } = "203.0.113.10";
        /// <summary>
        /// Live game ports run from 7700 to 8700. This range does not overlap the development range
        /// of 8800 to 9800.
        /// </summary>
        public const int LivePortMinimumNumber = 7700;
        public const int LivePortMaximumNumber = 8700;

        public const string LiveGameLiftAliasID = "YOUR_LIVE_GAMELIFT_ALIAS_ID";

        //DEVELOPMENT
        public static string DevelopmentServerIPAddress { get; set; } = "203.0.113.20";
        public const int DevelopmentPortMinimumNumber = 8800;
        public const int DevelopmentPortMaximumNumber = 9800;

        public const string DevelopmentGameLiftAliasID = "YOUR_DEVELOPMENT_GAMELIFT_ALIAS_ID";

        /// <summary>
        /// These service ports sit outside both game port ranges.
        /// </summary>
        public const int DevelopmentStickCricketServicePortNumber = 10010;
        public const int LiveStickCricketServicePortNumber = 20020;

        /// <summary>
        /// Both ends of a connection must use the same key, so changing it on only one side stops
        /// clients from connecting.
        /// </summary>
        public const string ConnectionKey = "StickCricket_ServerConnection";

        #region Gamelift Matchmaking

        /// <summary>
        /// The lobby server will destroy the lobby if it is not full after this number of seconds.
        /// </summary>
        public const float LobbyTimeOutTimeInSeconds_BattleRoyale = 30f;

        /// <summary>
        /// Head To Head matches finish quicker, so the timeout duration is shorter
        /// </summary>
        public const float LobbyTimeOutTimeInSeconds_HeadToHead = 6f;

        /// <summary>
        /// The first wave will try to find a match with the user's specific skill level.
        /// </summary>
        public const float MatchmakingFirstWaveSearchTimeInSeconds = 5f;

        /// <summary>
        /// The second wave will try to find a match but if it fails,
        /// it will negotiate the skill range of the match to satisfy the other party (not the player).
        /// </summary>
        public const float MatchmakingSecondWaveSearchTimeInSeconds = 5f;

        /// <summary>
        /// The two matchmaking waves run one after the other, so the total is 5 + 5 = 10 seconds.
        /// </summary>
        public const float MatchmakingTotalTimeInSeconds = MatchmakingFirstWaveSearchTimeInSeconds + MatchmakingSecondWaveSearchTimeInSeconds;

        #endregion
    }
}
