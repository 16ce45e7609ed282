/*
 * Holds the in-game state shared by the game screens: batting actions, batter stats, stats
 * tracking and the client game runner. It also derives counts that are read live from the runner's
 * score model and settings, so GameRunner must be set before any scoring property is used.
 */
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Scoring;
using System;
using System.Linq;

namespace StickCricket.Logic.Screens.Game
{
    public class GameScreenModel : EmptyScreenModel
    {
        public event Action OnSetupBowlerCard;

        public BattingAction MissAction { get; set; }
        public BattingAction[] AllBatActions { get; set; }
        public BattingAction CurrentSpecialBatAction { get; set; }

        public BatterStats DefaultBatterStats { get; set; }

        public Data.StatsTrackingData StatsTrackingData;
        public Data.AllPlayerIdentitiesData AllPlayerIdentitiesData { get; set; }

        public IScoreModel GameScorerModel => GameRunner.GameModel.ScoreModel;
        public StickCricket.Logic.Game.GameRunner.ClientGameRunner GameRunner { get; set; }
        /// <summary>
        /// Looked up from the global player data on every read rather than cached.
        /// </summary>
        public StickCricket.Logic.Game.Data.PlayerData Player { get { return Core.Globals.PlayerData.GetDataModel<Data.PlayerDataModel>().GetPlayerData(); } }

        /// <summary>
        /// FindIndex returns -1 when the player is not in AllPlayers, and cast to uint that becomes
        /// 4294967295, so callers see a huge index rather than a negative one.
        /// </summary>
        public uint PlayerIndex => (uint)GameScorerModel.AllPlayers.ToList().FindIndex(player => player == Player);

        public int NumberOfPlayersLeft => GameScorerModel.PlayersThatStartedOver.Length;
        public int NumberOfPlayers => GameRunner.GameModel.Settings.Mode.NumberOfPlayers;
        public int NumberOfHumanPlayers => GameScorerModel.AllPlayers.Count(player => player.PlayerType == StickCricket.Logic.Game.Data.PlayerType.Human);

        public void SetupBowlerCard()
        {
            // The null-conditional call makes this a no-op when nothing has subscribed.
            OnSetupBowlerCard?.Invoke();
        }
    }
}
