/*
 * Picks the intro screen view for the mode of the current game, which is read from the global game
 * screen model at call time. Tutorial games use the head-to-head view, and any mode other than
 * battle royale, head-to-head or tutorial throws NotImplementedException.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.GameIntroScreen;
using StickCricket.Logic.Sections;
using System;

namespace StickCricket.View.Screens.Game.ResultsScreen
{
    public static class GameIntroScreenViewFactory
    {
        public static IGameIntroScreenView Create(GameSection section)
        {
            var modeType = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.Mode.Type;
            switch (modeType)
            {
                case ModeType.BattleRoyale:
                    return new StickCricket.View.Screens.Game.GameIntroScreen.BattleRoyaleGameIntroScreenView(section);
                case ModeType.HeadToHead:
                case ModeType.Tutorial:
                    return new StickCricket.View.Screens.Game.GameIntroScreen.HeadToheadGameIntroScreenView(section);
                default:
                    throw new NotImplementedException("Game Intro Screen View : " + modeType);
            }
        }
    }
}
