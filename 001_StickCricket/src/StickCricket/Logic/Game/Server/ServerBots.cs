/*
 * Loads the bot roster the first time ServerBots is used. The static constructor reads the
 * Bots/botsData text asset from Unity Resources and splits it into lines. It skips the header and
 * turns each comma-separated row into an ID, name, country code and avatar texture encoded as PNG
 * bytes. The results go into a static dictionary keyed by bot ID. Intialise checks a flag, so
 * calling it again does not reload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StickCricket.Logic.Core;
using UnityEngine;

namespace StickCricket.Logic.Game.Server
{
    public class ServerBotData
    {
        public readonly int BotID;
        public readonly string Name;
        public readonly string CountryCode;
        public readonly byte[] Avatar;

        public ServerBotData(int botID, string name, string countryCode, byte[] avatar)
        {
            BotID = botID;
            Name = name;
            CountryCode = countryCode;
            Avatar = avatar;
        }
    }

    public static class ServerBots
    {
        /// <summary>
        /// Shared across the process; a duplicate bot ID in the data makes Dictionary.Add throw
        /// while loading.
        /// </summary>
        public static readonly Dictionary<int, ServerBotData> ServerBotsData = new Dictionary<int, ServerBotData>();

        private static bool _hasInitialised;

        static ServerBots()
        {
            _hasInitialised = false;
            
            if (!_hasInitialised)
            {
                Intialise();
            }
        }

        /// <summary>
        /// Bots folder under the application's base directory, used by the file-system loading
        /// path.
        /// </summary>
        private static string botsDirectoryFilePath
        {
            get
            {
                string BotsDirectoryFilePath = AppDomain.CurrentDomain.BaseDirectory + "/Bots/";
                return BotsDirectoryFilePath;
            }
        }

        public static void Intialise()
        {
            if (!_hasInitialised)
            {
                ServerBotsData.Clear();
                loadUnityServerBotsData();
                _hasInitialised = true;
            }
        }
        
        private static void loadServerBotsData()
        {
            var filePath = botsDirectoryFilePath + "botsData.csv";
            var botsCSVData = File.ReadAllLines(filePath);
            loadServerBotsData(botsCSVData);
        }
        
        /// <summary>
        /// Row 0 is a header. Each row needs at least four fields, and the first and fourth must be
        /// integers, or indexing or int.Parse throws. For example, the row "7,Name,GB,3" gives bot
        /// 7 with the avatar Avatars/pic_3.
        /// </summary>
        private static void loadServerBotsData(string[] botsCSVData)
        {
            for (int i = 1; i < botsCSVData.Length; i++)
            {
                var line = botsCSVData[i];
                var parts = line.Split(',');
                
                var botID = int.Parse(parts[0]);
                var name = parts[1];
                var countryCode = parts[2];
                var avatarID = int.Parse(parts[3]);
                
                var avatar = loadAvatarAtPath(avatarID);

                var botData = new ServerBotData(botID, name, countryCode, avatar);
                ServerBotsData.Add(botID, botData);
            }
        }

        /// <summary>
        /// Loads from Unity Resources; a missing avatar falls back to pic_0.
        /// </summary>
        private static byte[] loadAvatarAtPath(int avatarID)
        {
            var texture = Resources.Load<Texture2D>("Bots/" + getPartialPicPath(avatarID));

            if (texture == null)
            {
                texture = Resources.Load<Texture2D>("Bots/" + getPartialPicPath(0));
            }

            var pngData = texture.EncodeToPNG();
            return pngData;
        }

        private static string getAvatarPicPath(int avatarID)
        {
            var partialPicPath = getPartialPicPath(avatarID);
            var path = botsDirectoryFilePath + partialPicPath + ".png";
            return path;
        }

        /// <summary>
        /// For example, avatar 3 gives "Avatars/pic_3".
        /// </summary>
        private static string getPartialPicPath(int avatarID)
        {
            return "Avatars/pic_" + avatarID;
        }

        /// <summary>
        /// RemoveEmptyEntries drops blank lines, so a trailing newline adds no row.
        /// </summary>
        private static void loadUnityServerBotsData()
        {
            var csvFile = Resources.Load<TextAsset>("Bots/botsData");
            loadServerBotsData(csvFile.text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
