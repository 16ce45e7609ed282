/*
 * Settles and shows a finished match's rewards once the view reports the rewards screen active. It
 * picks head-to-head or battle-royale handling by game mode and throws for any other mode. Both
 * paths read the local player's finishing position from the final standings and pay out through
 * doRewards, except that a head-to-head loss only logs forfeits through doForfeits. Each path then
 * passes the match stats to the stats model and adds the highest match score as runs, and the
 * continue button leaves for the front-end section.
 */
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.FrontEnd.LevelSelect;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Screens.Presenter;
using System;
using System.Linq;
using UnityEngine;

namespace StickCricket.Logic.Screens.Game.RoundLostScreen
{
    public class GamesRewardsScreenPresenter : GarteNoScreenPresenter<IGameRewardsScreenView, GameScreenModel, GameSection>
    {
        public GamesRewardsScreenPresenter(IScreenView view, GameSection section) : base((IGameRewardsScreenView)view, section, "GarteNoScreenPresenter")
        {
            View.OnContinueButtonPressed += onConitueButtonPressed;
            View.RewardsScreenActive += onRewardsScreenActive;
        }

        public override int ScreenID => (int)GameScreenType.GameRewards;

        void onConitueButtonPressed()
        {
            Globals.SectionController.TransitionToSection(SectionType.FrontEnd);
        }

        void onRewardsScreenActive(bool active)
        {
            if (active)
            {
                GameMode mode = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel
                    .Settings.Mode;

                // Head-to-head rules are checked before the mode type, so a mode that satisfies
                // both takes the head-to-head path.
                if (mode.UsesHeadToHeadRules())
                {
                    setupHeadToHeadUI();
                }
                else if(mode.Type == ModeType.BattleRoyale)
                {
                    setupBattleRoyalUI();
                }
                else
                {
                    throw new NotImplementedException($"Game mode {mode}");
                }
            }
        }

        void doRewards(int currencyRewards, int stadiumID, int trophiesToAdd, int trophiesToReward)
        {
            Globals.ConsumablesManager.AddConsumable(ConsumableType.SoftCurrency, currencyRewards);

            AnalyticsUtility.LogCurrencyEarned(ConsumableType.SoftCurrency, CurrencyEarnType.MatchWon, currencyRewards);

            var gachasManager = Globals.GachasManager;

            // No box is added when the slot manager reports no room, but the currency and trophies
            // are still added.
            if (gachasManager.GachaSlotManager.CanAddGacha())
            {
                OnBoardingDataModel onBoardingModel;
                onBoardingModel = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();

                if (!onBoardingModel.IsOnBoardingComplete())
                {
                    gachasManager.GachaSlotManager.AddGacha(0); //FTUE Box, ignore stadium type
                }
                else
                {
                    // The box ID is the stadium ID plus one, so stadium 2 adds box 3.
                    gachasManager.GachaSlotManager.AddGacha(stadiumID + 1);
                }
            }

            // The full trophiesToReward is added, but the analytics below log only trophiesToAdd,
            // and only when it is positive. In head-to-head the two differ by
            // TrophiesSpentOnStadium.
            Globals.ConsumablesManager.AddConsumable(ConsumableType.Trophies, trophiesToReward);

            if (trophiesToAdd > 0)
            {
                AnalyticsUtility.LogCurrencyEarned(ConsumableType.Trophies, CurrencyEarnType.MatchWon, trophiesToAdd);
            }

            Globals.PlayerData.GetDataModel<MetaDataModel>().WasStadiumUnlocked();
        }

        /// <summary>
        /// Only records analytics for the entry fee and the lost trophies; it changes no consumable
        /// balance itself.
        /// </summary>
        void doForfeits(Meta.Data.Stadiums.Stadium stadium, int trophiesToLose)
        {
            AnalyticsUtility.LogCurrencyBurned(ConsumableType.SoftCurrency, CurrencyBurnType.ChallengeEntered, (int)stadium.EntryFee);
            AnalyticsUtility.LogCurrencyBurned(ConsumableType.Trophies, CurrencyBurnType.MatchLost, trophiesToLose);
        }

        void setupBattleRoyalUI()
        {
            var gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            var gameModel = gameScreenModel.GameRunner.GameModel;
            var playerData = Globals.PlayerData.GetDataModel<PlayerDataModel>();

            // Position 1 reads row 0. The values are strings passed to int.Parse, which throws if
            // a cell is not a whole number.
            var rewards = SpreadSheetDataHelper.GetRewardsData(gameModel.Settings.StadiumData.ID);
            int position = PlayerStandingsUtility.GetPositionForPlayer(gameModel.ScoreModel.GameStandings.GameStandings, playerData.GetPlayerData());
            var currencyRewards = rewards[position - 1].CoinWinPerPlace;
            var trophyRewards = rewards[position - 1].TrophyWinPerPlace;

            // Coins paid are the place reward plus the highest match score, so "50" with a score
            // of 30 pays 80. The place trophies are passed as both the logged amount and the added
            // amount.
            doRewards(int.Parse(currencyRewards) + gameScreenModel.StatsTrackingData.HighestMatchScore, (int)gameModel.Settings.StadiumData.ID, int.Parse(trophyRewards), int.Parse(trophyRewards));

            // Only first place counts as a win.
            gameScreenModel.StatsTrackingData.WasWin = position == 1;
            gameScreenModel.StatsTrackingData.Winnings = int.Parse(currencyRewards) + gameScreenModel.StatsTrackingData.HighestMatchScore;

            StatsTrackingDataModel statsModel = Globals.PlayerData.GetDataModel<StatsTrackingDataModel>();
            statsModel.HandleData(gameScreenModel.StatsTrackingData);

            Globals.GachasManager.RunsGachaManager.AddRuns(gameScreenModel.StatsTrackingData.HighestMatchScore);

            // The view gets the raw place-reward strings, not totals that include the match score.
            View.SetupUI(position, currencyRewards, trophyRewards, gameScreenModel.StatsTrackingData.HighestMatchScore);
        }

        void setupHeadToHeadUI()
        {
            var gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            var gameModel = gameScreenModel.GameRunner.GameModel;
            var playerData = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            // Read before any rewards are added, so the player UI starts from the pre-match
            // balance plus TrophiesSpentOnStadium.
            var startTrophiesCount = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);

            int position = PlayerStandingsUtility.GetPositionForPlayer(gameModel.ScoreModel.GameStandings.GameStandings, playerData.GetPlayerData());

            int winnings = 0;
            bool wasWin = position == 1;

            setupBoxSprite((int)gameModel.Settings.StadiumData.ID, wasWin);

            int trophiesFromStadium = Globals.PlayerData.GetDataModel<LobbyScreenModel>().TrophiesSpentOnStadium;
            int trophiesToModify = 0;

            if (wasWin)
            {
                winnings = (int)gameModel.Settings.StadiumData.Prize;

                gameScreenModel.StatsTrackingData.WasWin = wasWin;
                gameScreenModel.StatsTrackingData.Winnings = winnings;

                // On a win, the added amount is the stadium's victory trophies plus
                // TrophiesSpentOnStadium. For example, 20 victory trophies and 10 spent adds 30,
                // while only 20 are logged.
                trophiesToModify = Globals.PlayerData.GetDataModel<MetaDataModel>().AddVictoryTrophiesForStadium(Globals.PlayerData.GetDataModel<LobbyScreenModel>().GameSettings.StadiumData,
                    trophiesFromStadium);
                int trophiesToReward = trophiesToModify + trophiesFromStadium;
                doRewards(winnings, (int)gameModel.Settings.StadiumData.ID, trophiesToModify, trophiesToReward);
            }
            else
            {
                // On a loss, the shown change is the spent trophies and only forfeits are logged;
                // this method does not set WasWin or Winnings.
                trophiesToModify = trophiesFromStadium;
                doForfeits(gameModel.Settings.StadiumData, trophiesFromStadium);
            }

            StickCricket.Logic.Game.Data.PlayerData oppPlayerData = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GetClashOpponent().PlayerData;
            View.SetupPlayerUI(playerData.GetPlayerData(), oppPlayerData, startTrophiesCount + trophiesFromStadium);

            // Passing !wasWin scores the opponent from their own side, since the local player's
            // loss is the opponent's win.
            int oppTrophiesToModify = calculateOpponentTrophies(gameModel.Settings.StadiumData, oppPlayerData, !wasWin);

            View.SetupPlayerResultUI(wasWin, trophiesToModify, oppTrophiesToModify);

            // Title sprites are optional, and without them the rewards panel setup is skipped.
            if (Globals.PlayerData.GetDataModel<LevelSelectScreenModel>().LevelTitleSprites != null)
            {
                View.SetupRewardsScreenUI(Globals.PlayerData.GetDataModel<LevelSelectScreenModel>().LevelTitleSprites[gameModel.Settings.StadiumData.ID], (int)gameModel.Settings.StadiumData.Prize);
            }

            View.DoAnimation(3f);

            StatsTrackingDataModel statsModel = Globals.PlayerData.GetDataModel<StatsTrackingDataModel>();
            statsModel.HandleData(gameScreenModel.StatsTrackingData);

            Globals.GachasManager.RunsGachaManager.AddRuns(gameScreenModel.StatsTrackingData.HighestMatchScore);
        }

        /// <summary>
        /// Returns TrophiesWin on a win and minus TrophiesLoss otherwise. When TrophiesLoss exceeds
        /// the opponent's stars, the result is Max of a negative number and 0: loss 8 with 5 stars
        /// gives Max(-3, 0) = 0, while loss 8 with 10 stars gives -8.
        /// </summary>
        int calculateOpponentTrophies(Meta.Data.Stadiums.Stadium stadiumData, StickCricket.Logic.Game.Data.PlayerData playerData, bool wasWin)
        {
            if (wasWin)
            {
                return stadiumData.TrophiesWin;
            }

            if (stadiumData.TrophiesLoss > playerData.PlayerStarsCount)
            {
                return Mathf.Max((stadiumData.TrophiesLoss - playerData.PlayerStarsCount) * -1, 0);
            }

            return stadiumData.TrophiesLoss * -1;
        }

        void setupBoxSprite(int level, bool wasWin)
        {
            // The box skin comes from the next gacha type at this stadium level, whether the match
            // was won or lost.
            Meta.Data.Boxes.BoxTypes boxtype = Globals.PlayerData.GetDataModel<GachaDataModel>().GetNextGachaType();
            Meta.Data.Boxes.Box box = StickCricket.Meta.Gacha.GachaUtility.GetBox(boxtype, level);

            View.SetGachaSkin(box, wasWin);
        }
    }
}
