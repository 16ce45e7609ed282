/*
 * Runs the in-game screen. It loads the data the match needs into the shared GameScreenModel:
 * every batting action, the miss action, the special action of the equipped bat, the default
 * batter stats and the player identities. It then loads the game runner and its players, and wires
 * the runner's events to screen transitions, analytics and bowler stats. Assets that depend on
 * each other are yielded one after another, while a barrier gathers the stats, identities and game
 * load so they finish together. finishLoad binds the layout-based UI and, during onboarding, the
 * tutorial; EnteredScreen starts the runner, and a server disconnect shows a popup and refunds the
 * stadium entry.
 */
using System.Collections;
 using System.Collections.Generic;
 using StickCricket.Generated._Assets;
 using StickCricket.Generated._Assets._Game;
 using StickCricket.Logic.Consumables;
 using StickCricket.Logic.Core;
 using StickCricket.Logic.Data;
 using StickCricket.Logic.Game;
 using StickCricket.Logic.Game.Batting;
 using StickCricket.Logic.Game.Data;
 using StickCricket.Logic.Game.GameRunner;
 using StickCricket.Logic.Game.Modes;
 using StickCricket.Logic.Game.Scoring;
 using StickCricket.Logic.Meta;
 using StickCricket.Logic.Meta.Data.Cards;
 using StickCricket.Logic.Meta.Data.Stadiums;
 using StickCricket.Logic.OnBoarding;
 using StickCricket.Logic.Screens.FrontEnd.Lobby;
 using StickCricket.Logic.Screens.FrontEnd.MainMenu;
 using StickCricket.Logic.Screens.Game;
 using StickCricket.Logic.Screens.PopUps;
 using StickCricket.Logic.Screens.PopUps.OKPopUp;
 using StickCricket.Logic.Sections;
 using StickCricket.Logic.Server;
 using StickCricket.Logic.Utility.Analytics;
 using StickCricket.View.Audio;
 using StickCricket.View.Core;
 using StickCricket.View.Game.Batting;
 using StickCricket.View.Game.PlayerView;
 using StickCricket.View.OnBoarding;
 using StickCricket.View.Players;
 using StickCricket.View.Screens.Game.TimingBarScreen;
 using StickCricket.View.Screens.OnBoarding;
 using StickCricket.View.Screens.View;
 using PriveZa.Screens.Presenter;
 using StickCricket.View.Meta.Combined;
 using TMPro;
 using Tech.Flow;
 using Tech.General;
 using UnityEngine;
 
 namespace StickCricket.View.Screens.Game.GameplayScreen
 {
     using Core = StickCricket.Logic.Core;
     /// <summary>
     /// Screen view over a GameScreenModel inside a GameSection. Its layout-dependent parts exist
     /// only once finishLoad has run at the end of LoadAllContent.
     /// </summary>
     public class GameplayScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameScreenView
     {
         /// <summary>
         /// Taken from the game runner right after LoadGame is queued. GeneralGameplayUIView
         /// subscribes to its events, so it has to be set before finishLoad runs.
         /// </summary>
         public HumanPlayerView HumanPlayerView { get; private set; }
         /// <summary>
         /// Filled by the completion handler of the default batter stats future, which also copies
         /// the value into the model.
         /// </summary>
         private BatterStats _defaultBatStats;
         /// <summary>
         /// Assigned in finishLoad from the loaded prefab's game object, so PrefabKey and the UI
         /// built from it depend on that step.
         /// </summary>
         protected BaseGameplayScreenLayout BaseLayout;

         private TimingBarView _timingBar;
         private GeneralGameplayUIView _generalGameUI;
         private OnBoardingGameScreenView _onboardingScreenView;
         private TutorialGameManager _tutorialRunner;
 
         protected GameAudio _gameAudio;
 
         /// <summary>
         /// The timing bar and the audio are built here so that LoadAllContent can load the audio
         /// content before the base view content.
         /// </summary>
         public GameplayScreenView(GameSection section) : base(section,"Game Screen View")
         {
             _timingBar = new TimingBarView(this);
             _gameAudio = new GameAudio(this,SectionScope,this);
         }
 
         /// <summary>
         /// Resolves to the game object of the layout component found in finishLoad.
         /// </summary>
         protected override object PrefabKey => BaseLayout.gameObject;

         protected override IEnumerator LoadAllContent()
         {
             // Collects loads that can run side by side. It is waited on once, after the game load
             // has been added to it.
             Barrier loadBarrier = NewBarrier();
 
             // While connected, disconnect events are handled for as long as this view lives. The
             // handler removed on Deleted is only detached if a connection still exists at that
             // moment. If there is no connection when loading starts, the disconnect handling runs
             // at once.
             if (GameGlobals.ServerManager.IsConnectedToServer)
             {
                 GameGlobals.ServerManager.Server.Disconnected += onServerDisconnected;
                 this.Deleted += t =>
                 {
                     if (GameGlobals.ServerManager.IsConnectedToServer)
                     {
                         GameGlobals.ServerManager.Server.Disconnected -= onServerDisconnected;
                     }
                 };
             }
             else
             {
                 onServerDisconnected();
             }
 
             // Loads every asset in the BattingActions group. The dictionary keys are ignored and
             // the values are copied in enumeration order into an array sized to the dictionary's
             // count, so the counter never runs past the end.
             Future<Dictionary<object, BattingActionObject>> futureBattingActions = GameGlobals.AssetManager.LoadGroupAsync<BattingActions, BattingActionObject>(this);
             yield return futureBattingActions;
 
             Core.Globals.PlayerData.GetDataModel<GameScreenModel>().AllBatActions = new BattingAction[futureBattingActions.Value.Count];

             int counter = 0;
             foreach (KeyValuePair<object,BattingActionObject> a_pair in futureBattingActions.Value)
             {
                 Core.Globals.PlayerData.GetDataModel<GameScreenModel>().AllBatActions[counter] = a_pair.Value.GetData();
                 counter++;
             }
                          
             // The miss shot is loaded on its own and stored apart from the group as MissAction.
             Future<BattingActionObject> missBattingAction = GameGlobals.AssetManager.LoadAsync<BattingActionObject>(BattingActions.Miss_Shot, this);
             yield return missBattingAction;
             
             Core.Globals.PlayerData.GetDataModel<GameScreenModel>().MissAction = missBattingAction.Value.GetData();
 
             // The lookup chain goes from the deck's bat card ID to the card, to its item ID, to
             // the bat data, and finally to the asset key of that bat's special batting action.
             uint activeBatCardID = Core.Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck.BatDeckCardID;
             Card batCardData = MetaData.Instance.CardsData[activeBatCardID];
             BatData batData = GameGlobals.MetaData.BatData[batCardData.ItemID];
             
             Future<BattingActionObject> futureSpecialBatAction = GameGlobals.AssetManager.LoadAsync<BattingActionObject>(batData.GameData.SpecialBattingAction, this);
             yield return futureSpecialBatAction;
             
             Core.Globals.PlayerData.GetDataModel<GameScreenModel>().CurrentSpecialBatAction = futureSpecialBatAction.Value.GetData();
 
 
             // These two loads are not yielded here. Their results are copied in their futures'
             // Deleted handlers, so they can proceed while the audio, base content and game load
             // run, and the barrier holds the screen until they finish.
             Future<BatterStatsObject> futureBatStats = GameGlobals.AssetManager.LoadAsync<BatterStatsObject>(StickCricket.Generated._Assets._Game._Batter.BatterStats.DefaultBatterStats, this);
             loadBarrier.AddBlocker(futureBatStats);
             futureBatStats.Deleted += t =>
             {
                 _defaultBatStats = futureBatStats.Value.GetData();
                 Core.Globals.PlayerData.GetDataModel<GameScreenModel>().DefaultBatterStats = _defaultBatStats;
             };
             
             Future<PlayerIdentitiesObject> futurePlayerIdentities = GameGlobals.AssetManager.LoadAsync<PlayerIdentitiesObject>(Generated._Assets.Players.Player_Identities_Data, this);
             loadBarrier.AddBlocker(futurePlayerIdentities);
             futurePlayerIdentities.Deleted += t =>
             {
                 Core.Globals.PlayerData.GetDataModel<GameScreenModel>().AllPlayerIdentitiesData = futurePlayerIdentities.Value.GetData();
             };
             
             // Audio content comes first, then the base view content. After the base load,
             // Physical is available to finishLoad.
             yield return _gameAudio.LoadAllContent();
             
             yield return base.LoadAllContent();

             // The game load joins the barrier. HumanPlayerView is read from the runner straight
             // after, before the barrier wait.
             loadBarrier.AddBlocker(Model.GameRunner.LoadGame());
             
             HumanPlayerView = Model.GameRunner.HumanPlayerView as HumanPlayerView;

             // The runner's players are placed under this view's ownership.
             Model.GameRunner.TakeOwnershipOfPlayers(this);
             
             yield return loadBarrier;
             
             
             // When the game starts, the screen hides and the onboarding overlay, if one was
             // created, shows. The screen shows again at every over start. The later GameStarted
             // handler only logs, and both handlers run.
             Model.GameRunner.GameStarted += () =>
             {
                 SetActive(false);
                 
                 if (_onboardingScreenView != null)
                 {
                     _onboardingScreenView.SetActive(true);
                 }
             };
             Model.GameRunner.OverStarted += data =>
             {
                 SetActive(true);
             };
             
             Model.GameRunner.GameStarted += () =>
             {
                 Log.Info("Game Started");
             };
 
             // The winner is compared with the local player's data by reference. In BattleRoyale,
             // a win plays the victory, cheers and goes to GameWon, while a loss goes to
             // ResultScreen. Head-to-head modes play the victory or defeat and go to GameWon
             // either way. Any other mode makes no transition, but the match analytics are logged
             // for every mode.
             Model.GameRunner.GameFinished += data =>
             {
                 PlayerDataModel localUser = Core.Globals.PlayerData.GetDataModel<PlayerDataModel>();
                 PlayerData localPlayer = localUser.GetPlayerData();
 
                 bool playerWon = data.Winner == localPlayer;
 
                 GameMode gameMode = Model.GameRunner.GameModel.Settings.Mode;
 
                 if (gameMode.Type == ModeType.BattleRoyale)
                 {
                     if (playerWon)
                     {
                         Log.Info("Player Won");
 
                         HumanPlayerView.DoGameVictory(true);
                         GameGlobals.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.cheering_T20, SectionScope);
                         this.Section.TransitionToScreen(GameScreenType.GameWon);
                     }
                     else
                     {
                         Log.Info("Player Lost");
                         this.Section.TransitionToScreen(GameScreenType.ResultScreen);
                     }
                 }
                 else if (gameMode.UsesHeadToHeadRules())
                 {
                     HumanPlayerView.DoGameVictory(playerWon);
                     GameGlobals.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.cheering_T20, SectionScope);
 
                     this.Section.TransitionToScreen(GameScreenType.GameWon);
                 }
                 
                 doMatchFinishedAnalytics(Model.GameRunner.GameModel, localPlayer, playerWon);
             };
 
             // After the victory sequence finishes, BattleRoyale moves on to the result screen and
             // every other mode moves on to rewards.
             HumanPlayerView.PlayerVictoryComplete += () =>
             {
                 if (Model.GameRunner.GameModel.Settings.Mode.Type == ModeType.BattleRoyale)
                 {
                     this.Section.TransitionToScreen(GameScreenType.ResultScreen);
                 }
                  else
                  {
                      this.Section.TransitionToScreen(GameScreenType.GameRewards);
                  }
             };
 
             // In every mode the end of an over credits the opponent's over score to the selected
             // bowler card.
             Model.GameRunner.OverFinished += data =>
             {
                 onEndOfOver(data);
             };
 
             // BattleRoyale also checks for elimination at two points: at over end the data
             // carries player indices, and at round end the eliminated players are derived from
             // the standings. Each path uses its own overload.
             GameMode selectedGameMode = Model.GameRunner.GameModel.Settings.Mode;
             if (selectedGameMode.Type == ModeType.BattleRoyale)
             {
                 Model.GameRunner.OverFinished += data =>
                 {
                     checkForEliminationLoss(data.EliminatedPlayerIndicies);
                 };
 
                 Model.GameRunner.RoundFinished += data =>
                 {
                     checkForEliminationLoss(PlayerStandingsUtility.GetEliminatedPlayers(data.Standings));
                 };
             }
             
             
             // The tutorial manager and onboarding overlay exist only while onboarding is
             // incomplete. The overlay finishes loading before finishLoad, which then instantiates
             // it.
             if (!Core.Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
             {
                 _tutorialRunner = AddDependant(new TutorialGameManager(this, Model.GameRunner, SectionScope));
                 
                 _onboardingScreenView =  new OnBoardingGameScreenView(_tutorialRunner, SectionScope);
                 yield return _onboardingScreenView.LoadAsync();
             }
             finishLoad();
         }
 
         /// <summary>
         /// Picks one analytics result in order of precedence: disconnected, then won, then a kind
         /// of loss. If LastRoundHasScoreFor is positive, the loss is BowledOut when the last round
         /// lost a wicket and LostTooEarly otherwise. With no such score it is KnockedOut.
         /// </summary>
         private void doMatchFinishedAnalytics(GameModel gameModel, PlayerData player, bool hasWon, bool hasDisconnected = false)
         {
             PlayerScore playerScore = Model.GameScorerModel.GetScoreForPlayer(player);
             MatchResult result;
             if (hasDisconnected)
             {
                 result = MatchResult.LostConnection;
             }
             else if (hasWon)
             {
                 result = MatchResult.Won;
             }
             else
             {
                 if (playerScore.LastRoundHasScoreFor > 0)
                 {
                     result = playerScore.LastRoundScore.HasLostWicket ? MatchResult.BowledOut : MatchResult.LostTooEarly;
                 }
                 else
                 {
                     result = MatchResult.KnockedOut;
                 }
             }
 
             // Sums the scores of all standings and picks out this player's entry. For example,
             // standings of 30, 45 and 12 with the player on 45 give playerScoreInt 45 and
             // totalScore 87. If the player is not in the standings, their score stays 0.
             int playerScoreInt = 0;
             int totalScore = 0;
             PlayerStandingsData[] standings = Model.GameScorerModel.GameStandings.GameStandings;
             for (int i = 0; i < standings.Length; i++)
             {
                 if (standings[i].Player == player)
                 {
                     playerScoreInt = standings[i].Score;
                 }
                 totalScore += standings[i].Score;
             }
 
             bool isOnBoarding = false;
             if (!Core.Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
             {
                 isOnBoarding = true;
             }
             
             // The over is logged as CurrentOver minus one, so a match ending with CurrentOver at
             // 4 logs 3. The disconnect event logs CurrentOver unchanged.
             AnalyticsUtility.LogMatchFinished(result.ToString(), (int)gameModel.CurrentOver - 1, gameModel.Settings.StadiumData.Name, playerScoreInt, totalScore, isOnBoarding);
         }
 
         /// <summary>
         /// Runs only after loading has finished, because it reads the instantiated Physical
         /// object. The layout is fetched first since both the timing bar and the general UI are
         /// built from it.
         /// </summary>
         private void finishLoad()
         {
             
             BaseLayout = Physical.GameObject.GetComponent<BaseGameplayScreenLayout>();
 
             _timingBar.PostLoad(BaseLayout);
             // The constructor subscribes the UI to runner and player view events, so building it
             // is what activates the HUD.
             _generalGameUI = new GeneralGameplayUIView(BaseLayout, this);
             _generalGameUI.EmptyFunction();
 
             // The tutorial objects exist only when onboarding was incomplete during load. The
             // same check is repeated here to guard their use. Tutorial state changes are
             // forwarded to the overlay so it shows the matching view.
             if (!Core.Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
             {
                 _tutorialRunner.PostLoad();
                 _onboardingScreenView.Instantiate();
                 _tutorialRunner.ActivateTutorialState += data =>
                 {
                     _onboardingScreenView.ActivateScreenViewForState(data);
                 };
             }
             
             _gameAudio.Initialise();
             
             // Every load starts a fresh StatsTrackingData instance on the model.
             Model.StatsTrackingData = new StatsTrackingData();
         }
 
         /// <summary>
         /// The IsRunning guard starts the runner only once, even if the screen is entered again.
         /// Adding the runner as a dependant ties its lifetime to this view.
         /// </summary>
         protected override void EnteredScreen()
         {
             base.EnteredScreen();
             
             if (!Model.GameRunner.IsRunning)
             {
                 AddDependant(Model.GameRunner);
             
                 Model.GameRunner.RunGame();
             }
         }
         
         /// <summary>
         /// On leaving the screen, the audio runs its end-of-over handling.
         /// </summary>
         protected override void ExitedScreen()
         {
             base.ExitedScreen();
             _gameAudio.HandleEndOfOver();
         }
 
         /// <summary>
         /// The opponent is the last player in the array that is not Model.Player, which in a
         /// two-player game is the only other player. If no other player exists, opponent stays
         /// null.
         /// </summary>
         private void onEndOfOver(EndOfOverData data)
         {
             PlayerData[] players = Model.GameRunner.GetPlayerData();
 
             PlayerData opponent = null;
 
             for (int i = 0; i < players.Length; i++)
             {
                 if (players[i] == Model.Player)
                     continue;
                 opponent = players[i];
             }
             
             PlayerCardStatsDataModel playerCardStatsDataModel = Core.Globals.PlayerData.GetDataModel<PlayerCardStatsDataModel>();
 
             uint bowlerID = Model.GameRunner.HumanPlayerView.SelectedBowlerID;
             
             // The over number is reduced by one to index the score lookup, so over 3 reads the
             // entry at index 2. That score is added to the human's selected bowler card.
             PlayerScore bowlersScore = Model.GameScorerModel.GetScoreForPlayer(opponent);
             int bowlersScoreForOver = bowlersScore.GetScoreForOver((int)data.OverNumber - 1);
             
             
             playerCardStatsDataModel.AddLastOverScoreToBowler(bowlerID, bowlersScoreForOver);
          }
 
         /// <summary>
         /// Matches the local player by reference among the eliminated players. On a match,
         /// BattleRoyale goes to the result screen, the match is logged as an ordinary loss, and
         /// the game runner is deleted.
         /// </summary>
         private void checkForEliminationLoss(PlayerData[] eliminatedPlayers)
         {
             for (int i = 0; i < eliminatedPlayers.Length; i++)
             {
                 if (eliminatedPlayers[i] == Model.Player)
                 {
                     if (Model.GameRunner.GameModel.Settings.Mode.Type == ModeType.BattleRoyale)
                     {
                         Section.TransitionToScreen(GameScreenType.ResultScreen);
                     }
 
                     doMatchFinishedAnalytics(Model.GameRunner.GameModel, Model.Player, false);
                     Model.GameRunner.Delete();
                 }
             }
         }
         
         /// <summary>
         /// Works the same as the overload above, but compares the IDs from end-of-over data with
         /// Model.PlayerIndex rather than comparing player objects.
         /// </summary>
         private void checkForEliminationLoss(uint[] eliminatedPlayerIDs)
         {
             for (int i = 0; i < eliminatedPlayerIDs.Length; i++)
             {
                 if (eliminatedPlayerIDs[i] == Model.PlayerIndex)
                 {
                     if (Model.GameRunner.GameModel.Settings.Mode.Type == ModeType.BattleRoyale)
                     {
                         Section.TransitionToScreen(GameScreenType.ResultScreen);
                     }
 
                     doMatchFinishedAnalytics(Model.GameRunner.GameModel, Model.Player, false);
                     Model.GameRunner.Delete();
                 }
             }
         }
 
         /// <summary>
         /// The Dismissed handler can only be attached once the popup's show future has finished
         /// and holds the presenter. Dismissing the popup then sends the app to the front end.
         /// </summary>
         private void onServerDisconnected()
         {
             OkPopUpPresenter popup = (OkPopUpPresenter)Core.Globals.PopUps.GetPopUp(PopUpScreenType.OK);
             string title = "Lost Connection";
             string message = "You have lost connection with the server.";
             popup.SetUI(title, message, "OK");
                 
             Future<PopUpScreenPresenter> futurePopUp = Core.Globals.PopUps.Show(popup);
             futurePopUp.Deleted += t =>
             {
                 futurePopUp.Value.Dismissed += () =>
                 {
                     Core.Globals.SectionController.TransitionToSection(SectionType.FrontEnd);
                 };
             };
 
             // The disconnect is logged with the current over, the main menu is flagged, and the
             // match is recorded as LostConnection through the hasDisconnected flag.
             GameModel gameModel = Model.GameRunner.GameModel;
             AnalyticsUtility.LogMatchDisconnected(gameModel.Settings.StadiumData.Name, "Disconnected", (int)gameModel.CurrentOver);
             
             Core.Globals.PlayerData.GetDataModel<MainMenuScreenModel>().WasDisconnected = true;
             
             doMatchFinishedAnalytics(Model.GameRunner.GameModel, Model.Player, false, true);
 
             // The player gets back the trophies spent on this stadium and its entry fee in soft
             // currency. The stadium's trophies-spent record is then replaced with that same
             // amount.
             int trophiesSpent = Core.Globals.PlayerData.GetDataModel<LobbyScreenModel>().TrophiesSpentOnStadium;
             Stadium currentStadium = Model.GameRunner.GameModel.Settings.StadiumData;
             
             Core.Globals.ConsumablesManager.AddConsumable(ConsumableType.Trophies, trophiesSpent);
             Core.Globals.ConsumablesManager.AddConsumable(ConsumableType.SoftCurrency, (int)currentStadium.EntryFee);
             Core.Globals.PlayerData.GetDataModel<MetaDataModel>().ReplaceTrophiesSpent((int)currentStadium.ID, trophiesSpent);
         }
 
     }
 }
