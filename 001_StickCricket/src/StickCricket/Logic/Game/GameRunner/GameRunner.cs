/*
 * Runs the shared turn structure of a match: load, wait for the start, then overs made of rounds,
 * raising events at each boundary and recording each player's round score in the game model.
 * Subclasses supply four waits (game start, bowler selection, over start, round start) as
 * transients that the coroutines yield on. Player views become dependants of the runner in the
 * constructor, and they are paused and resumed with it. The game ends when fewer than two players
 * start an over. It ends early when no human player is still in the game; in that case the runner
 * deletes itself and IsRunning becomes false.
 */
using System;
using System.Linq;
using System.Collections;
using Tech.General;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using Tech.Flow;

namespace StickCricket.Logic.Game.GameRunner
{
    /// <summary>
    /// Inputs for a runner: the game ID, every player's view, the view of the local human player,
    /// and a logger that defaults to Log.Logger.
    /// </summary>
    public class GameRunnerSettings
    {
        public string GameID;
        public IPlayerView[] PlayerViews;
        public IPlayerView HumanPlayerView;

        public ILogger Logger = Log.Logger;
    }

    public abstract class GameRunner : Service, IGameRunner
    {
        public readonly string GameID;
        public readonly ILogger Logger;

        public readonly GameModel GameModel;

        /// <summary>
        /// All player views in the match, including the human one; shared with subclasses and
        /// iterated in array order.
        /// </summary>
        protected readonly IPlayerView[] Players;

        public event Action GameStarted;
        public event Action<StartOfOverData> OverStarted;
        public event Action<StartOfRoundData> RoundStarted;
        public event Action<EndOfRoundData> RoundFinished;
        public event Action<EndOfOverData> OverFinished;
        public event Action<EndOfGameData> GameFinished;
        public event Action<PlayerData, RoundScore> PlayerRoundScoreReceived;

        public IPlayerView HumanPlayerView { get; private set; }
        public bool IsRunning { get; private set; }

        public GameRunner(GameSettings gameSettings, GameRunnerSettings gameRunnerSettings, string name = "Game Runner")
            : base(name)
        {
            Players = gameRunnerSettings.PlayerViews;
            foreach (var player in Players)
            {
                // Each view registers the runner as its parent; in BasePlayerView this calls
                // AddDependant on the runner.
                player.AddAsDependant(this);
            }

            HumanPlayerView = gameRunnerSettings.HumanPlayerView;

            GameID = gameRunnerSettings.GameID;
            Logger = gameRunnerSettings.Logger;

            // Built after Players is assigned, because GetPlayerData reads it.
            GameModel = new GameModel(gameSettings, GetPlayerData(), Logger);


            // Registered in the constructor, before any outside subscriber can attach. Delegates
            // run in subscription order, so the score model has started the over before other
            // OverStarted handlers run.
            OverStarted += (StartOfOverData data) =>
            {
                GameModel.ScoreModel.StartOver();
            };

            // Deleting the runner by any path clears IsRunning, including the check that ends the
            // game when no human is left.
            Deleted += (t) => { IsRunning = false; };
        }

        protected abstract Transient WaitForBowlerSelections();
        protected abstract Transient WaitForGameToStart();
        protected abstract Transient WaitForOverToStart();
        protected abstract Transient WaitForRoundToStart();

        /// <summary>
        /// Moves every player view under another transient; each view is cast with as, so it is
        /// expected to be a Transient.
        /// </summary>
        public void TakeOwnershipOfPlayers(Transient newParent)
        {
            foreach (var player in Players)
            {
                newParent.AddDependant(player as Transient);
            }
        }

        /// <summary>
        /// Starts every player's LoadGame coroutine and returns a barrier that each of them blocks.
        /// With no players, the barrier is deleted before it is returned.
        /// </summary>
        public Transient LoadGame()
        {
            Logger.Info($"GameRunner.LoadGame", true);
            Barrier barrier = NewBarrier();

            for (int i = 0; i < Players.Length; ++i)
            {
                barrier.AddBlocker(NewCoroutine(Players[i].LoadGame, true, "LoadCoroutine"));
            }

            if (barrier.BlockingTransients.Count == 0)
            {
                barrier.Delete();
            }
            return barrier;
        }

        /// <summary>
        /// GameStarted is raised before the game coroutine is created, so its handlers run before
        /// the first wait. When that coroutine is deleted, the runner deletes itself too.
        /// </summary>
        public Transient RunGame()
        {
            Logger.Info($"GameRunner.RunGame", false);
            IsRunning = true;

            GameStarted?.Invoke();

            Coroutine coroutine = NewCoroutine(runGame, true, "RunGameCoroutine");
            coroutine.Deleted += (t) => { Delete(); };
            return coroutine;
        }

        /// <summary>
        /// Players are paused before the runner and, in Resume, resumed after it, mirroring the
        /// order.
        /// </summary>
        public override void Pause()
        {
            foreach (var player in Players)
            {
                player.Pause();
            }

            base.Pause();
        }

        public override void Resume()
        {
            base.Resume();
            foreach (var player in Players)
            {
                player.Resume();
            }
        }

        IEnumerator runGame()
        {
            yield return WaitForGameToStart();
            yield return runOvers();
        }

        IEnumerator runOvers()
        {
            // The loop continues while at least two players started the current over; once fewer
            // remain, the winner is read from the standings.
            while (GameModel.ScoreModel.PlayersThatStartedOver.Length > 1)
            {
                Logger.Info($"GameRunner.runOvers => WaitForBowlerSelections: {GameModel.CurrentOver}", false);
                yield return WaitForBowlerSelections();

                Logger.Info($"GameRunner.runOvers => WaitForOverToStart: {GameModel.CurrentOver}", false);
                yield return WaitForOverToStart();

                Logger.Info($"GameRunner.runOvers => Over Started: {GameModel.CurrentOver}", false);
                OverStarted?.Invoke(new StartOfOverData { OverNumber = GameModel.CurrentOver });

                Logger.Info($"GameRunner.runOvers => Run Over: {GameModel.CurrentOver}", false);
                yield return runOver();
                Logger.Info($"GameRunner.runOvers => Finish Run Over: {GameModel.CurrentOver}", false);

                // Over results are computed only after every round of the over has run, then
                // raised through OverFinished.
                EndOfOverData overResults = GameModel.ScoreModel.CalculateEndOfOverResults();
                OverFinished?.Invoke(overResults);

                yield return null;
                killGameIfNoConnectedHumanPlayersLeftIn(GameModel.ScoreModel.PlayersStillInGame);
            }

            // The winner is taken from the game standings after the over loop exits.
            PlayerData winner = PlayerStandingsUtility.GetPlayerInFirstPlace(GameModel.ScoreModel.GameStandings.GameStandings);

            Logger.Info($"Winner = {winner.PlayerName}", false);
            GameFinished?.Invoke(new EndOfGameData(winner));
        }

        IEnumerator runOver()
        {
            Logger.Info($"GameRunner => CurrentTurn = {GameModel.CurrentTurn}", false);
            Logger.Info($"GameRunner => NumberOfTurns = {GameModel.Settings.Mode.NumberOfRounds}", false);
            // CurrentTurn is not changed in this method. The loop ends once GameModel reports it
            // past NumberOfRounds, or earlier when one or fewer players are left. With
            // NumberOfRounds 6, rounds 1 to 6 run.
            while (GameModel.CurrentTurn <= GameModel.Settings.Mode.NumberOfRounds)
            {
                Logger.Info($"GameRunner.runOver => waitForRoundToStart: {GameModel.CurrentTurn}", false);
                yield return WaitForRoundToStart();

                Logger.Info($"GameRunner.runOver => RoundStarted: {GameModel.CurrentTurn}", false);
                RoundStarted?.Invoke(new StartOfRoundData { RoundNumber = GameModel.CurrentTurn });

                Logger.Info($"GameRunner.runOver => Run Round: {GameModel.CurrentTurn}", false);
                yield return runRound();
                Logger.Info($"GameRunner.runOver => Finish Run Round: {GameModel.CurrentTurn}", false);

                EndOfRoundData turnResults = GameModel.ScoreModel.CalculateEndOfTurnResults();
                RoundFinished?.Invoke(turnResults);

                // After the last round of the over, the coroutine yields the value 2000 before the
                // checks below.
                if (GameModel.CurrentTurn > GameModel.Settings.Mode.NumberOfRounds)
                {
                    yield return 2000;
                }

                killGameIfNoConnectedHumanPlayersLeftIn(GameModel.ScoreModel.PlayersStillInGame);
                // One or fewer players left ends the over early, skipping its remaining rounds.
                if (GameModel.ScoreModel.PlayersStillInGame.Length <= 1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Starts a round for every player that is not eliminated and returns a barrier blocked by
        /// their score futures. For example, with three players and one eliminated, two futures
        /// block the barrier, and each records its score as it arrives.
        /// </summary>
        Transient runRound()
        {
            Barrier barrier = NewBarrier("GameRunner.runRound");

            for (int i = 0; i < Players.Length; ++i)
            {
                if (Players[i].PlayerData.PlayerState != PlayerState.Eliminated)
                {
                    var player = Players[i];
                    Future<RoundScore> playerFutureScore = player.RunRound(GameModel.CurrentTurn);
                    barrier.AddDependant(playerFutureScore);
                    playerFutureScore.Arrived += (RoundScore value) => {
                        Logger.Info($"Player score arrived", true);
                        // player is a per-iteration local, so each closure records the score
                        // against its own view rather than a shared loop index.
                        setPlayerScore(player.PlayerData, playerFutureScore.Value);
                    };

                    barrier.AddBlocker(playerFutureScore);
                }
                else
                {
                    Logger.Info($"Skipping player: {Players[i].PlayerData.PlayerName} because state == {Players[i].PlayerData.PlayerState}", true);
                }
            }

            if (barrier.BlockingTransients.Count == 0)
            {
                barrier.Delete();
            }

            return barrier;
        }

        /// <summary>
        /// The score is added to the score model before PlayerRoundScoreReceived is raised, so
        /// handlers run after the model has it.
        /// </summary>
        void setPlayerScore(PlayerData player, RoundScore roundScore)
        {
            Logger.Info($"Set player score: {player}, {roundScore}", false);
            GameModel.ScoreModel.AddScoreForPlayer(player, roundScore);

            PlayerRoundScoreReceived?.Invoke(player, roundScore);
        }

        /// <summary>
        /// Player data in the same order as Players.
        /// </summary>
        public PlayerData[] GetPlayerData()
        {
           return Players.Select((view) => view.PlayerData).ToArray();
        }

        /// <summary>
        /// Deletes the runner unless at least one listed player is Human and in the InGame state.
        /// Players of other types do not keep the game going on their own, and an empty list also
        /// deletes the runner.
        /// </summary>
        void killGameIfNoConnectedHumanPlayersLeftIn(PlayerData[] playersStillInGame)
        {
            bool anyConnectedPlayers = false;
            for (int i = 0; i < playersStillInGame.Length; i++)
            {
                if (playersStillInGame[i].PlayerType == PlayerType.Human && playersStillInGame[i].PlayerState == PlayerState.InGame)
                {
                    anyConnectedPlayers = true;
                    Logger.Info($"Player still in game: {playersStillInGame[i]}", true);
                    break;
                }
            }

            if (!anyConnectedPlayers)
            {
                Logger.Info($"No Human players left in game. Killing game.", false);
                Delete();
            }
        }

        /// <summary>
        /// Returns the first player whose ID differs from the human player's; with two players that
        /// is the only opponent. Throws if every player shares the human's ID.
        /// </summary>
        public IPlayerView GetClashOpponent()
        {
            for (int i = 0; i < Players.Length; ++i)
            {
                if (Players[i].PlayerData.PlayerID != HumanPlayerView.PlayerData.PlayerID)
                {
                    return Players[i];
                }
            }
            throw new Exception("Couldnt find an opponenet");
        }
    }
}
