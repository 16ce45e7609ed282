/*
 * Chooses the gameplay screen view from the mode in the current game settings held by
 * GameScreenModel. Head-to-head rules are checked first and BattleRoyale second, and any other
 * mode throws NotImplementedException naming the mode.
 */
using System;
 using StickCricket.Logic.Core;
 using StickCricket.Logic.Game.Modes;
 using StickCricket.Logic.Screens.Game;
 using StickCricket.Logic.Sections;
 
 namespace StickCricket.View.Screens.Game.GameplayScreen
 {
     public static class GameplayScreenViewFactory
     {
         public static IGameScreenView Create(GameSection section)
         {
             GameMode gameMode = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.Mode;
 
             // Because this check comes first, a mode that uses head-to-head rules gets that view
             // whatever its type.
             if (gameMode.UsesHeadToHeadRules())
             {
                 return new HeadToHeadGameplayScreenView(section);
             }
 
             if (gameMode.Type == ModeType.BattleRoyale)
             {
                 return new BattleRoyaleGameplayScreenView(section);
             }
             
             throw new NotImplementedException("Gameplay Screen View : " + gameMode);
         }
     }
 }
