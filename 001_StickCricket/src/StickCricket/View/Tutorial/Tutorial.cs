/*
 * A coroutine that enters the tutorial game. It advances the onboarding state, builds
 * tutorial-mode settings on the first stadium, and connects to a local server. It then creates the
 * game through a client game creator, stores the runner in the game screen model, and transitions
 * to the Game section. Each yield waits on a Future or a transition before the next step. If the
 * connection fails, an OK popup is shown and the coroutine stops before any game is created.
 */
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Game.Modes;
using StickCricket.View.Core;
using StickCricket.View.Game.PlayerView;
using System.Collections.Generic;
using StickCricket.View.Utility;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Game;
using StickCricket.Logic;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Game.GameCreator;
using Tech.Flow;
using StickCricket.Logic.Game.GameRunner;
using Game = StickCricket.View.Game;
using StickCricket.Logic.Screens.Game;
using Tech.Unity;
using StickCricket.Logic.Data;
using StickCricket.Logic.Sections;

namespace StickCricket.View.Tutorial
{
    public static class Tutorial
    {
        public static IEnumerator StartTutorial()
        {
            // The state is advanced before the connection attempt, so it has moved even when the
            // connection fails and the coroutine ends early.
            Globals.PlayerData.GetDataModel<OnBoardingDataModel>().UpdateOnBoardingState();

            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            Logic.Game.Data.PlayerData playerData = playerDataModel.GetPlayerData();

            // The first entry of AllStadiums is always used; an empty list would throw here.
            Stadium tutorialStadium = MetaData.Instance.AllStadiums[0];
            GameSettings tutorialGameSettings = new GameSettings(new TutorialMode(), tutorialStadium);
            // Local server
            Future<ConnectToServerResponse> futureServer = GameGlobals.ServerManager.AttemptToConnectToServer(ServerType.Local, tutorialGameSettings);
            yield return futureServer;

            // On failure, the server's error text goes into the popup, and yield break ends the
            // coroutine. The lobby settings, game creation and section change are all skipped.
            if (!futureServer.Value.IsConnectedToServer)
            {
                Logic.Screens.PopUps.OKPopUp.OkPopUpPresenter tutorialErrorPopUp = (Logic.Screens.PopUps.OKPopUp.OkPopUpPresenter)Globals.PopUps.GetPopUp(Logic.Screens.PopUps.PopUpScreenType.OK);
                tutorialErrorPopUp.SetUI("Server Error", "Failed to connect to server with error: " + futureServer.Value.Error, "OK");
                Globals.PopUps.Show(tutorialErrorPopUp);
                yield break;
            }

            // Game Creator & Runner
            NetworkedPlayerViewFactory playerViewFactory = new NetworkedPlayerViewFactory(playerData, GameGlobals.ServerManager.Server, tutorialGameSettings);
            // The lobby model's settings are overwritten with the tutorial settings before the
            // game is created.
            Globals.PlayerData.GetDataModel<LobbyScreenModel>().GameSettings = tutorialGameSettings;
            ClientGameCreator tutorialGameCreator = new ClientGameCreator(GameGlobals.ServerManager.Server, playerData, tutorialGameSettings, playerViewFactory, playerDataModel.LastSeenBotID);


            Future<GameCreationResult> futureGame = tutorialGameCreator.CreateGame();
            yield return futureGame;

            Logic.Screens.Game.GameScreenModel gameScreenModel = Globals.PlayerData.GetDataModel<Logic.Screens.Game.GameScreenModel>();
            // The game runner is cast to ClientGameRunner; any other runner type throws
            // InvalidCastException here.
            gameScreenModel.GameRunner = (ClientGameRunner)futureGame.Value.GameRunner;

            // Yielding the transition keeps the coroutine running until the change to the Game
            // section completes.
            yield return Globals.SectionController.TransitionToSection(SectionType.Game);
        }
    }
}
