/*
 * Sets up a tutorial match with one connecting human and a fixed bot. The base's bot filling is
 * replaced by a no-op, and WaitForPlayers adds the bot itself once the human has connected; a
 * ServerGameRunner then runs the match. Before the runner is built, the settings pass through
 * updateGameRunnerSettings, which picks three bowlers from meta data and builds an 18-entry
 * delivery list named for the bot.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.Server.PlayerViews;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking.PacketManager;
using System.Collections;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Generated.Game.Data;

namespace StickCricket.Logic.Game.Server
{
    internal class ServerTutorialGameCreator : BaseServerGameCreator
    {
        private readonly PlayerData TutorialBot;

        /// <summary>
        /// The bot's PlayerData comes from the caller and is kept until WaitForPlayers adds it.
        /// </summary>
        public ServerTutorialGameCreator(GameSettings gameSettings, ServerPacketManager packetManager, PlayerData tutorialBot) : base(gameSettings, packetManager, 0)
        {
            TutorialBot = tutorialBot;
        }

        protected override void AddMinimumNumberOfBotsAsync()
        {
            // for tutorial mode add bot separately
        }

        protected override IEnumerator WaitForPlayers()
        {
            // Wait for our player to connect
            while (ServerPlayers.Count != 1)
            {
                // Polls once per coroutine step; the loop ends only when exactly one player is
                // registered.
                yield return null;
            }

            // Add tutorial bot
            ServerPlayerData botPlayer = new ServerPlayerData(TutorialBot, null);
            // The bot gets a null IPEndPoint since it has no network connection.
            AddPlayer(botPlayer);
        }

        protected override GameRunner.GameRunner CreateGameRunner(GameSettings gameSettings, GameMessenger gameMessenger, GameRunnerSettings gameRunnerSettings)
        {
            // The settings go through updateGameRunnerSettings before the runner is built from
            // them.
            var updatedRunnerSettings = updateGameRunnerSettings(gameRunnerSettings);
            return new ServerGameRunner(gameSettings, gameMessenger, updatedRunnerSettings);
        }

        private GameRunnerSettings updateGameRunnerSettings(GameRunnerSettings currentSettings)
        {
            var updatedSettings = currentSettings;

            // Needs MetaData.Instance.Bowlers to hold entries at indexes 1 and 2; bowler 1 fills
            // both the first and third slots.
            Bowler[] botBowlers = new Bowler[3];
            botBowlers[0] = MetaData.Instance.Bowlers[1];
            Log.Warning("Bowler 0 " + botBowlers[0].Name);
            botBowlers[1] = MetaData.Instance.Bowlers[2];
            Log.Warning("Bowler 1 " + botBowlers[1].Name);
            botBowlers[2] = MetaData.Instance.Bowlers[1];
            Log.Warning("Bowler 2 " + botBowlers[2].Name);

            // Filled in three groups of six, one group per botBowlers entry, with each slot looked
            // up in AllBowlingActions through an index into that bowler's DeliveryIDs.
            // botBowlers[1] needs at least four DeliveryIDs because index 3 is read; the other two
            // need at least three.
            BowlingAction[] botDeliveries = new BowlingAction[18];

            botDeliveries[0] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[1]];
            botDeliveries[1] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[2]];

            botDeliveries[2] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[1]];
            botDeliveries[3] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[2]];

            botDeliveries[4] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[2]];
            botDeliveries[5] = AllBowlingActions.BowlingActions[botBowlers[0].DeliveryIDs[0]];

            botDeliveries[6] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[2]];
            botDeliveries[7] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[1]];
            botDeliveries[8] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[0]];
            botDeliveries[9] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[3]];
            botDeliveries[10] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[1]];
            botDeliveries[11] = AllBowlingActions.BowlingActions[botBowlers[1].DeliveryIDs[2]];

            botDeliveries[12] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[1]];
            botDeliveries[13] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[1]];
            botDeliveries[14] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[1]];
            botDeliveries[15] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[2]];
            botDeliveries[16] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[2]];
            botDeliveries[17] = AllBowlingActions.BowlingActions[botBowlers[2].DeliveryIDs[0]];

            return updatedSettings;
        }
    }
}
