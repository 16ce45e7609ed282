/*
 * Chooses the rewards screen view from the current match's game mode. Modes that use head-to-head
 * rules are checked first, then battle royale, and any other mode throws.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.RoundLostScreen;
using StickCricket.Logic.Sections;
using StickCricket.Screens.Game.RoundLost;

namespace StickCricket.View.Screens.Game.GameRewardsScreen 
{

    public static class GameRewardScreenViewFactory
    {
        public static IGameRewardsScreenView Create(GameSection section)
        {
            var gameMode = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.Mode;
            // The order of checks matters: a battle royale mode that also reported head-to-head
            // rules would get the head-to-head view.
            if (gameMode.UsesHeadToHeadRules())
            {
                return new HeadToHeadGameRewardsScreenView(section);
            }
            
            if (gameMode.Type == ModeType.BattleRoyale)
            {
                return new BattleRoyalGameScreenView(section);
            }
            
            // An unsupported mode fails at creation instead of returning null.
            throw new System.NotImplementedException($"Game Rewards Screen View : {gameMode}");
        }
    }
}
