/*
 * Picks the result screen view for the current game mode, read from the player data model.
 * Head-to-head rules are checked first, so they take precedence over a BattleRoyale type. Any
 * other mode throws NotImplementedException naming the mode.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.ResultScreen;
using StickCricket.Screens.Game.ResultScreen;
using StickCricket.Logic.Sections;

namespace StickCricket.View.Screens.Game.ResultsScreen
{
	public static class ResultScreenViewFactory
	{
		public static IResultScreenView Create(GameSection section)
		{
			GameMode gameMode = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.Mode;

			if(gameMode.UsesHeadToHeadRules() == true)
			{
				return new HeadToHeadResultScreenView(section);
			}
			else if(gameMode.Type == ModeType.BattleRoyale)
			{
				return new BattleRoyaleResultScreenView(section);
			}
			else
			{
				throw new NotImplementedException("Game Rewards Screen View : " + gameMode);
			}
		}
	}
}
