/*
 * Describes a game offered for matchmaking: an ID plus string key-value properties.
 */
using System.Collections.Generic;

namespace StickCricket.Logic.Networking
{
    public interface IGameToMatchMake
    {
        public string GameID { get; }
        public Dictionary<string, string> GameProperties { get; }
    }
}
