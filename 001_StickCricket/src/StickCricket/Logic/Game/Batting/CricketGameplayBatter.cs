/*
 * Runs one delivery from the batter's side. A left or right input is checked against the delivery,
 * graded against a timing window and animated; StrikeBall later resolves it into a hit, a body
 * blow or no shot. The attempt methods record the batting action, the skill difference and
 * BallStrikeTime, which is nonzero only for in-window timing. StrikeBall reads that state to
 * launch the ball through CricketBattingCalculations and CricketGameplayHitBall, or to handle a
 * failure. Results surface through events and the BatterOut and BatterBodyHit flags. Setup
 * instantiates the physical batter and must come first, and Reset clears the per-delivery state.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Bowling;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.View;
using Tech.Flow;
using Tech.General;
using UnityEngine;

namespace StickCricket.Logic.Game.Batting
{
    public class CricketGameplayBatter : Transient
    {
        public IBatterPhysical BatterPhysical { get; private set; }

        /// <summary>
        /// Arguments are the timing offset from perfect, the batting action used and the hit force.
        /// </summary>
        public event Action<float, BattingAction, float> SuccessfulBallStrike;
        public event Action WrongShotSelection;
        public event Action<bool> ShotBadTiming;
        public event Action BatterStruck;
        public event Action BatterBeginsSpecialShot;

        private BattingAction _currentBattingAction;
        private int _currentSkillDifference;
        private readonly CricketGameplayHitBall HitBall;
        private Vector3 _ballReleasePosition;
        private CricketBattingCalculations _battingCalculations;

        /// <summary>
        /// Set only by a right-side input and cleared only in Reset. doFailedBallStrike reads it to
        /// decide whether the batter's body is hit.
        /// </summary>
        private bool _rightInputReceived = false;
        private readonly GameScreenModel GameModel;
        /// <summary>
        /// Zero means no valid strike is pending; an in-window attempt stores the ball time here.
        /// </summary>
        public float BallStrikeTime { get; private set; }
        public bool BatterBodyHit { get; private set; }
        public bool BatterOut { get; private set; }

        public BattingAction CurrentBattingAction {  get { return _currentBattingAction; } }

        public CricketGameplayBatter(IBatterPhysical physical, CricketGameplayBallMover ballMover, CricketGameplayHitBall hitBall, GameScreenModel gameModel) : base("Batter")
        {
            BatterPhysical = physical;
            HitBall = hitBall;
            // The release position is a Vector3 copied once at construction.
            _ballReleasePosition = ballMover.StartPos;
            _battingCalculations = new CricketBattingCalculations();
            GameModel = gameModel;
        }

        public void Setup()
        {
            BatterPhysical.Instantiate();
            Reset();
        }

        public void Reset()
        {
            BatterPhysical.StopParticleEffects();

            BallStrikeTime = 0.0f;
            BatterPhysical.BatterAnimatorController.ResetAnimation();
            BatterOut = false;
            BatterBodyHit = false;

            _rightInputReceived = false;
            _currentSkillDifference = 0;
        }

        /// <summary>
        /// The two sides differ only in which delivery flag allows the shot; the right side also
        /// records that right input came in.
        /// </summary>
        public void AttemptToStrikeBallLeft(StickCricket.Logic.Meta.Data.Bowlers.Bowler bowlerData, BowlingAction deliveryData, float ballTime)
        {
            attemptToStrikeBall(deliveryData.CanHitLeft, ballTime, bowlerData, deliveryData);
        }
        public void AttemptToStrikeBallRight(StickCricket.Logic.Meta.Data.Bowlers.Bowler bowlerData, BowlingAction deliveryData, float ballTime)
        {
            _rightInputReceived = true;
            attemptToStrikeBall(deliveryData.CanHitRight, ballTime, bowlerData, deliveryData);
        }

        /// <summary>
        /// Routes on BallStrikeTime: a recorded in-window attempt launches the ball, and anything
        /// else takes the failure path.
        /// </summary>
        public void StrikeBall(BowlingAction deliveryData, float currentTiming)
        {
            if (BallStrikeTime != 0.0f)
            {
                doSuccessfulBallStrike(deliveryData, currentTiming);
            }
            else
            {
                doFailedBallStrike(deliveryData);
            }
        }



        #region private

        /// <summary>
        /// The batting action comes from the equipped bat card's stats. The offset is ballTime
        /// minus the perfect time, and the window is half the skill-adjusted range on each side.
        /// Example: a range of 0.3 allows ±0.15. An offset of 0.2 is late: it signals bad timing,
        /// animates and fails at once. An offset of -0.2 is early: it animates but leaves the
        /// failure to StrikeBall. An offset of 0.1 animates the shot and stores the time.
        /// </summary>
        private void attemptToStrikeBall(bool canStrikeBall, float ballTime, StickCricket.Logic.Meta.Data.Bowlers.Bowler bowlerData, BowlingAction deliveryData)
        {
            if (canStrikeBall)
            {

                var cardDeck = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck;
                var battingCard = MetaData.Instance.CardsData[cardDeck.BatDeckCardID];
                // Card levels start at 1 while Entries is indexed from 0.
                var battingEntry = MetaData.Instance.BatStats[battingCard.ItemID].Entries[cardDeck.BatDeckCardLevel - 1];
                _currentBattingAction = BattingActionHelper.GetBattingAction(GameModel, deliveryData.BattingStrikeZone, deliveryData.BallType, battingEntry);

                // Fixed at false here, so on this path the special-shot trail, the special boost
                // and BatterBeginsSpecialShot are not used.
                bool isSpecialShot = false;
                BatterPhysical.ActivateShotTrail(isSpecialShot);

                float ballOffsetTime = ballTime - deliveryData.BallPerfectTime;

                _currentSkillDifference = StatsToTimingWindowHelper.GetSkillDifference(deliveryData, GameModel.GameRunner.HumanPlayerView.CurrentOpponentBowlerID, GameModel.GameRunner.HumanPlayerView.CurrentOpponentBowlerLevel,
                    GameModel.Player.CardDeck.BatDeckCardID, GameModel.Player.CardDeck.BatDeckCardLevel, isSpecialShot);

                Log.Info("attempt to strike ball at " + ballTime + " with difference at " + ballOffsetTime);

                if (ballOffsetTime > (GameModel.DefaultBatterStats.GetCurrentTimingRange(_currentSkillDifference) / 2.0f))
                {
                    Log.Warning("Too late!");
                    BallStrikeTime = 0.0f;
                    ShotBadTiming?.Invoke(true);

                    // doFailedBallStrike checks this flag again; setting BatterOut twice has no
                    // further effect.
                    if (deliveryData.LeaveShotDismissal)
                    {
                        BatterOut = true;
                        Log.Info("Out!");
                    }

                    BatterPhysical.BatterAnimatorController.AnimateShot(_currentBattingAction, 1.0f);
                    doFailedBallStrike(deliveryData);
                }
                else if (ballOffsetTime < -(GameModel.DefaultBatterStats.GetCurrentTimingRange(_currentSkillDifference) / 2.0f))
                {
                    Log.Warning("Too Early!");
                    BallStrikeTime = 0.0f;
                    ShotBadTiming?.Invoke(false);

                    if (deliveryData.LeaveShotDismissal)
                    {
                        BatterOut = true;
                        Log.Info("Out!");
                    }

                    BatterPhysical.BatterAnimatorController.AnimateShot(_currentBattingAction, 1.0f);
                }
                else
                {
                    BatterPhysical.BatterAnimatorController.AnimateShot(_currentBattingAction, 0);
                    BallStrikeTime = ballTime;
                    if (isSpecialShot)
                    {
                        BatterBeginsSpecialShot?.Invoke();
                    }
                }

            }
            else
            {

                // The delivery does not allow this side. Left strike zones play the wrong-shot
                // animation; other zones play the miss action for their zone.
                BallStrikeTime = 0.0f;
                if (deliveryData.WrongShotDismissal)
                {
                    BatterOut = true;
                    Log.Info("Out!");
                }

                WrongShotSelection?.Invoke();

                if (deliveryData.BattingStrikeZone == BattingStrikeZone.LowerLeft ||
                    deliveryData.BattingStrikeZone == BattingStrikeZone.MidLeft ||
                    deliveryData.BattingStrikeZone == BattingStrikeZone.UpperLeft)
                {
                    BatterPhysical.BatterAnimatorController.AnimateWrongShot(deliveryData);
                }
                else
                {
                    BatterPhysical.BatterAnimatorController.AnimateShot(BattingActionHelper.GetMissBattingAction(GameModel, deliveryData.BattingStrikeZone), 0);
                }

            }
        }


        /// <summary>
        /// The offset is recomputed from the stored strike time. When the scaled timing gives zero
        /// force, nothing launches and no event fires.
        /// </summary>
        private void doSuccessfulBallStrike(BowlingAction deliveryData, float currentTiming)
        {
            Log.Info("Final ball time = " + BallStrikeTime);

            var ballOffset = BallStrikeTime - deliveryData.BallPerfectTime;
            var launchData = _battingCalculations.GetLaunchData(GameModel, deliveryData, ballOffset, _currentBattingAction, BatterPhysical.WorldPosition, _ballReleasePosition, _currentSkillDifference);
            if (launchData.hitForce > 0.0f)
            {
                BatterPhysical.SetParticleEffectsValues(launchData.launchFromPos, ballOffset);
                BatterPhysical.StartParticleEffects();
                HitBall.LaunchBall(launchData);

                SuccessfulBallStrike?.Invoke(ballOffset, _currentBattingAction, launchData.hitForce);
            }
        }
        /// <summary>
        /// A body hit needs right input and a MidLeft or UpperLeft zone; LowerLeft is excluded. The
        /// ball is then dropped with zero force at the contact point. Otherwise the action is reset
        /// to the no-zone action and the no-shot animation plays.
        /// </summary>
        private void doFailedBallStrike(BowlingAction deliveryData)
        {

            if (deliveryData.LeaveShotDismissal)
            {
                BatterOut = true;
                Log.Info("Out!");
            }

            if (_rightInputReceived && (deliveryData.BattingStrikeZone == BattingStrikeZone.MidLeft || deliveryData.BattingStrikeZone == BattingStrikeZone.UpperLeft))
            {
                BatterBodyHit = true;
                var launchData = _battingCalculations.GetDropBallLaunchData(deliveryData, _ballReleasePosition);
                HitBall.DropBallFromBodyBlow(launchData);
                BatterStruck?.Invoke();
            }
            else
            {
                _currentBattingAction = BattingActionHelper.GetBattingAction(GameModel, BattingStrikeZone.None);
                BatterPhysical.BatterAnimatorController.AnimateNoShot(deliveryData);
            }

        }

        #endregion
    }
}
