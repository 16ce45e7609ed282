/*
 * Runs the lobby. When the view supplies a ClientGameCreator, the presenter listens for players
 * joining and leaving and asks the creator to make a game; on success it starts the game, charges
 * the stadium entry, waits one second, counts down three seconds and then switches to the game
 * section. Player slots are redrawn from the creator's full list on each join or leave. The
 * creator is kept in a field from GameCreatorReady until ExitedScreen, and the game runner is
 * passed on through the GameScreenModel in Globals.PlayerData.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Lobby
{
    using System;
    using System.Collections;
    using System.Linq;
    using Core;
    using Data;
    using Logic.Game;
    using Logic.Game.Data;
    using Logic.Game.GameCreator;
    using Logic.Game.GameRunner;
    using Logic.Utility;
    using Logic.Utility.Analytics;
    using Meta.Data.Stadiums;
    using Logic.Networking;
    using Screens.Game;
    using Sections;
    using PriveZa.Screens.Transitions;
    using Tech.Flow;
    using Tech.General;

    public class LobbyScreenPresenter : FrontEndScreenPresenter<ILobbyScreenView, LobbyScreenModel>
    {
        #region Constructors

        public LobbyScreenPresenter(PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : base((ILobbyScreenView) view, section, "LobbyScreenPresenter")
        {
            // The creator arrives from the view, so lobby events and game creation only start once
            // GameCreatorReady fires.
            View.GameCreatorReady += gameCreator =>
            {
                _clientGameCreator = gameCreator;

                gameCreator.PlayerJoinedLobby += onPlayerJoinedLobby;
                gameCreator.PlayerLeftLobby   += onPlayerLeftLobby;

                Future<GameCreationResult> futureGameCreationResult = gameCreator.CreateGame();
                futureGameCreationResult.Arrived += t =>
                {
                    // This runs before the charge below, so on success the game is started and the
                    // countdown coroutine scheduled before currency and trophies are subtracted;
                    // on error the view is told and nothing is charged.
                    onGameCreatorFinished(futureGameCreationResult.Value);

                    if (futureGameCreationResult.Value.Error != ServerError.None)
                    {
                        return;
                    }

                    MetaDataModel metaDataModel = Globals.PlayerData.GetDataModel<MetaDataModel>();

                    // Entry fee and trophies are charged once creation arrives without an error.
                    Model.TrophiesSpentOnStadium = metaDataModel.RemoveLossTrophiesForStadium(Model.GameSettings.StadiumData);

                    // The trophy figure subtracted is the one RemoveLossTrophiesForStadium
                    // returned and the model now stores, so the consumable and
                    // TrophiesSpentOnStadium agree.
                    Globals.ConsumablesManager.SubtractConsumable(Consumables.ConsumableType.SoftCurrency, (int) Model.GameSettings.StadiumData.EntryFee);
                    Globals.ConsumablesManager.SubtractConsumable(Consumables.ConsumableType.Trophies, Model.TrophiesSpentOnStadium);
                };
            };

            View.QuitPressed += goBackAScreenIfPossible;

            // Unhooks the quit handler when the presenter is deleted, so the view no longer calls
            // into it.
            Deleted += t => { View.QuitPressed -= goBackAScreenIfPossible; };
        }

        #endregion

        #region Screen Properties

        public override int ScreenID => (int) FrontEndScreenType.HeadToHeadLobby;
        /// <summary>
        /// goBackAScreenIfPossible checks this, so the quit button only goes back when this returns
        /// true.
        /// </summary>
        public override bool IsBackEnabled { get { return false; } }

        #endregion

        #region ScreenPresenter<ILobbyScreenView,LobbyScreenModel> Members

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            View.SetSearchingForGameText();

            // Slot 0 is filled with the local player on entry; the head-to-head path leaves slot 0
            // alone and puts opponents in slot 1.
            View.SetPlayer(Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData(), 0);
        }

        public override void Update()
        {
            base.Update();
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            _clientGameCreator = null;
        }

        #endregion

        private void onGameCreatorFinished(GameCreationResult gameCreationResult)
        {
            if (gameCreationResult.Error == ServerError.None)
            {
                startGame(gameCreationResult.GameRunner);
            }
            else
            {
                View.NotifyPlayerOfServerError(gameCreationResult.Error);
            }
        }

        private void startGame(GameRunner gameRunner)
        {
            Globals.PlayerData.GetDataModel<MainMenu.MainMenuScreenModel>().WasInGame = true;

            GameScreenModel gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();

            // The cast throws InvalidCastException unless the runner is a ClientGameRunner; the
            // shared GameScreenModel keeps the runner available after the section switch.
            gameScreenModel.GameRunner = (ClientGameRunner) gameRunner;

            View.StartPotAnimation();

            NewCoroutine(runCountDownTimerAfterDelay);
        }

        private IEnumerator runCountDownTimerAfterDelay()
        {
            // Waits 1 s, then runs a 3 s timer, updating the countdown text each frame until the
            // timer reports IsDeleted; only then does it switch to the game section.
            yield return NewTimerInSeconds(DelayBeforeCountDownInSeconds);

            Timer countDownTimer = NewTimerInSeconds(CountDownTimeInSeconds);

            while (!countDownTimer.IsDeleted)
            {
                onCountDownTimerTick(countDownTimer);

                yield return null;
            }

            transitionToGame();
        }

        private void transitionToGame()
        {
            Transient transitionToGame = Globals.SectionController.TransitionToSection(SectionType.Game);

            new Coroutine(() => transitionTimer(transitionToGame));
        }

        private IEnumerator transitionTimer(Transient transition)
        {
            float timeElapsedInSeconds = 0F;

            while (!transition.IsDeleted)
            {
                yield return null;
                // Time is added after each yield, so it sums the frames that pass while the
                // transition is alive. The total is rounded to whole seconds: 2.6 becomes 3, and
                // Math.Round's default sends 2.5 to 2.
                timeElapsedInSeconds += Service.DeltaTimeInSeconds;
            }

            AnalyticsUtility.LogGameLoadingTime(Model.GameSettings.StadiumData.Name, (int)Math.Round(timeElapsedInSeconds));
        }

        private void updatePlayers(PlayerData[] players)
        {
            if (Model.GameSettings.Mode.UsesHeadToHeadRules())
            {
                updatePlayersForHeadToHead(players);
            }
            else
            {
                updatePlayersForBattleRoyale(players);
            }
        }

        private void updatePlayersForBattleRoyale(PlayerData[] players)
        {
            for (int i = 0; i < players.Length; i++)
            {
                Log.Info("Set Player at index " + i, true);
                View.SetPlayer(players[i], i);
            }
        }

        private void updatePlayersForHeadToHead(PlayerData[] players)
        {
            PlayerData currentPlayer = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();

            for (int i = 0; i < players.Length; i++)
            {
                // The local player is skipped because slot 0 already shows them. Every other
                // player is written to slot 1, so with more than one opponent the last one in the
                // list is the one left showing.
                if (players[i] == currentPlayer)
                {
                    continue;
                }

                View.SetPlayer(players[i], 1);
            }
        }

        private void onPlayerJoinedLobby(PlayerData playerData)
        {
            Log.Info("Player Joined Lobby: " + playerData, true);
            updatePlayers(_clientGameCreator.Players.ToArray());
        }

        private void onPlayerLeftLobby(PlayerData playerData)
        {
            Log.Info("Player Left Lobby: " + playerData, true);
            updatePlayers(_clientGameCreator.Players.ToArray());
        }

        private void onCountDownTimerTick(Timer countDownTimer)
        {
            // Shows the remaining whole seconds rounded up. With 3 s total, 0.2 s elapsed gives
            // 2.8 and shows 3, and 2.1 s elapsed gives 0.9 and shows 1.
            float gameTimeSeconds = (float) Math.Ceiling(CountDownTimeInSeconds - countDownTimer.ElapsedTimeInSeconds);
            View.SetGameTimerText(gameTimeSeconds);
        }

        private void goBackAScreenIfPossible()
        {
            if (IsBackEnabled)
            {
                Section.ScreenController.TransitionBackAScreen(new ImmediateTransition());
                AnalyticsUtility.LogLobbyQuit(Model.GameSettings.StadiumData.Name);
            }
        }
        
        private ClientGameCreator _clientGameCreator;

        private const float DelayBeforeCountDownInSeconds = 1F;
        private const float CountDownTimeInSeconds        = 3F;
    }
}
