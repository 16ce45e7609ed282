/*
 * Draws timing feedback after each human hit: the bar's perfect zone is widened or narrowed by the
 * skill gap between batter and bowler, and a needle marks how early or late the hit was. PostLoad
 * reads the stadium's TimingFeedback flag. Only when it is set does a hit trigger setup and each
 * round start hide the bar; otherwise the bar stays hidden. A special-shot flag, set when the
 * batter begins one and cleared by turnOff, feeds the skill calculation.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Screens.Game.GameplayScreen;
using System;
using System.Collections;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.View.Screens.Game.TimingBarScreen
{
    internal class TimingBarView : Service
    {
        private readonly GameplayScreenView GameView;

        private GameplayTimingBarLayout _layout;

        RectTransform _needle;
        GameObject _parent;
        RectTransform _backRect;

        bool doShowTiming = true;

        bool lastIsSpecialShot;

        public TimingBarView( GameplayScreenView gameView ) : base( "Service" )
        {
            GameView = gameView;
        }

        public void PostLoad( BaseGameplayScreenLayout layoutObj )
        {
            _layout = layoutObj._TimingLayout;
            _needle = _layout._NeedleRecttransform;
            _parent = _layout._TimingpanelGameobject;
            _backRect = _layout._BackRecttransform;

            doShowTiming = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.StadiumData.TimingFeedback;
            if ( doShowTiming )
            {
                GameView.HumanPlayerView.BallHitDelegate += setup;
                GameView.HumanPlayerView.StartOfRound += turnOff;
            }
            else
            {
                _parent.SetActive( false );
                _backRect.gameObject.SetActive( false );
            }

            GameView.HumanPlayerView.Batter.BatterBeginsSpecialShot += () => lastIsSpecialShot = true;
        }

        private void setup( BowlingAction action, float timing )
        {
            setBarScaling( action );
            // Scaling is applied at once, while the reveal and needle placement run as a coroutine
            // registered with this service.
            AddDependant( NewCoroutine( () => doSetup( action, timing ), true ) );
        }

        private IEnumerator doSetup( BowlingAction action, float timing )
        {
            // The back panel appears 0.5 s after the hit, and the needle panel 0.1 s after that.
            yield return NewTimerInSeconds( 0.5f );
            _backRect.gameObject.SetActive( true );

            yield return NewTimerInSeconds( 0.1f );

            _parent.SetActive( true );

            // The two window terms cancel, leaving timing minus BallPerfectTime, scaled by the
            // span from window opening to bat time. With perfect 1.0, window 0.8, bat 1.3 and
            // timing 1.2 this gives 0.2 / 0.5 = 0.4; on a 200-unit bar the needle goes to -80, and
            // anything beyond ±100 is clamped to the bar's ends. Early hits land above centre and
            // late hits below.
            float adjustedTimer = timing - action.BallWindowTime - ( action.BallPerfectTime - action.BallWindowTime );
            adjustedTimer /= ( action.BallBatTime - action.BallWindowTime );

            float pos = _backRect.sizeDelta.y * adjustedTimer * -1f;
            pos = Mathf.Clamp( pos, -( _backRect.sizeDelta.y / 2f ), _backRect.sizeDelta.y / 2f );

            setNeedlePosition( pos );
        }

        private void turnOff()
        {
            _parent.SetActive( false );
            _backRect.gameObject.SetActive( false );
            lastIsSpecialShot = false;
        }

        void setNeedlePosition( float timingOff )
        {
            _needle.anchoredPosition = new Vector2( 0, timingOff );
        }

        /// <summary>
        /// A zero skill difference keeps PerfectBarWidth. A positive one moves towards MaxBarWidth
        /// by the share of extra range gained compared with difference 100; ranges of 0.2 at 0,
        /// 0.25 now and 0.3 at 100 give 0.5, so the width is halfway. Negative differences mirror
        /// this towards MinBarWidth against difference -100, and LerpUnclamped lets a difference
        /// beyond ±100 overshoot.
        /// </summary>
        void setBarScaling( BowlingAction action )
        {
            int skillDifference = StatsToTimingWindowHelper.GetSkillDifference( action,
                GameView.HumanPlayerView.CurrentOpponentBowlerID,
                GameView.HumanPlayerView.CurrentOpponentBowlerLevel,
                GameView.HumanPlayerView.PlayerData.CardDeck.BatDeckCardID,
                GameView.HumanPlayerView.PlayerData.CardDeck.BatDeckCardLevel,
                lastIsSpecialShot );

            var gameModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            float normalRange = gameModel.DefaultBatterStats.GetCurrentTimingRange( 0 );
            float currentRange = gameModel.DefaultBatterStats.GetCurrentTimingRange( skillDifference );

            float width = _layout.PerfectBarWidth;

            if ( skillDifference > 0 )
            {
                float newRange = gameModel.DefaultBatterStats.GetCurrentTimingRange( 100 );
                float percentOfDifference = ( currentRange - normalRange ) / ( newRange - normalRange );
                width = Mathf.LerpUnclamped( _layout.PerfectBarWidth, _layout.MaxBarWidth, percentOfDifference );
            }
            else if ( skillDifference < 0 )
            {
                float newRange = gameModel.DefaultBatterStats.GetCurrentTimingRange( -100 );
                float percentOfDifference = ( normalRange - currentRange ) / ( normalRange - newRange );
                width = Mathf.LerpUnclamped( _layout.PerfectBarWidth, _layout.MinBarWidth, percentOfDifference );
            }

            // Only the width changes; each bar keeps its own height.
            for ( int i = 0; i < _layout.TimingBarRectTransforms.Length; i++ )
            {
                _layout.TimingBarRectTransforms[ i ].sizeDelta = new Vector2( width, _layout.TimingBarRectTransforms[ i ].sizeDelta.y );
            }
        }
    }
}
