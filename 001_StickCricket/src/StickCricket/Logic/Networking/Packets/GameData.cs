/*
 * Bundles a game's ID, its players, its settings and an updated bot ID. Players go out as a count
 * followed by one serialized PlayerData block each; the receiver reads the count, builds a fresh
 * list of that many players, then reads settings and bot ID.
 */
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using System;
using System.Collections.Generic;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class GameData : StickCricketPacket
    {
        public readonly string GameID;
        public readonly List<PlayerData> Players;
        public readonly GameSettings Settings;
        public readonly int UpdatedBotID;

        public GameData(string gameID, List<PlayerData> players, GameSettings settings, int updatedBotID) : base(
            PacketType.GameData)
        {
            GameID = gameID;
            Players = players;
            Settings = settings;
            UpdatedBotID = updatedBotID;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(GameID);
            // Uses the players argument, which is the same list just stored in Players.
            payloadWriter.Put(players.Count);
            for (int i = 0; i < players.Count; i++)
            {
                payloadWriter.PutArray(players[i].ToBytes());
            }

            payloadWriter.PutArray(Settings.ToBytes());
            payloadWriter.Put(UpdatedBotID);
            Payload = payloadWriter.GetPayload();
        }

        public GameData(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            GameID = payloadReader.GetString();
            // The count must be read before the blocks; a count of 0 gives an empty list and
            // reading moves straight on to settings.
            int playerCount = payloadReader.GetInt();
            Players = new List<PlayerData>();
            for (int i = 0; i < playerCount; i++)
            {
                Players.Add(PlayerData.FromBytes(payloadReader.GetByteArray()));
            }

            Settings = GameSettings.FromBytes(payloadReader.GetByteArray());
            UpdatedBotID = payloadReader.GetInt();
        }
    }

}
