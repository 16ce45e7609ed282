/*
 * Chooses and constructs the client's server connection for a ServerType. EC2, local and custom
 * servers all use one port chosen by build type and differ only in address. GameLift servers get
 * the game settings instead, and the tutorial bot only reaches the local server. An unknown type
 * throws NotImplementedException.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Servers
{
    public static class ServerFactory
    {
        /// <summary>
        /// Settable at runtime and read on each Create call for the Custom type; it starts as
        /// localhost.
        /// </summary>
        public static string CustomServerIPAddress { get; set; } = LocalHost;
        
        public const string LocalHost = "localhost";
        
        private static string ec2ServerIPAddress => BuildInfo.IsSubmissionBuild ? ServerSettings.LiveServerIPAddress : ServerSettings.DevelopmentServerIPAddress;

        private static int ec2PortNumber => BuildInfo.IsSubmissionBuild ? 7700 : 8800;

        public static IServer Create(ServerType serverType, GameSettings gameSettings, PlayerData tutorialBot)
        {
            switch (serverType)
            {
                case ServerType.EC2:
                    return new Server(ec2ServerIPAddress, ec2PortNumber, null, serverType);
                case ServerType.Local:
                    return new LocalServer(LocalHost, ec2PortNumber, serverType, tutorialBot);
                case ServerType.Custom:
                    return new Server(CustomServerIPAddress, ec2PortNumber, null, serverType);
                case ServerType.GameLift:
                    return new GameLiftServer(BuildInfo.IsSubmissionBuild, gameSettings);
                default:
                    throw new NotImplementedException($"No server set up for: {serverType}");
            }
        }
    }
}
