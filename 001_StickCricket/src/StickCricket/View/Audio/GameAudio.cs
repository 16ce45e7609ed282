/*
 * Plays gameplay sound effects in response to the human batter's events and, in Battle Royale, to
 * other players' round scores. Initialise subscribes the handlers. The clip fields stay null until
 * LoadAllContent has mapped them, so the handlers depend on it having finished. Most one-shot
 * sounds go into SectionScope, while the buzzer and the looped heartbeat go into Scope. The three
 * Audio fields hold sounds still in progress so that repeated events do not stack them.
 * HandleLastPlace and HandleEndOfOver are called from outside to start and stop the heartbeat.
 */
using System.Collections;
using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Core;
using StickCricket.View.Screens.Game.GameplayScreen;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Audio
{
    public class GameAudio
    {
        /// <summary>
        /// Each Audio registers itself as a dependant of the scope it is given, so these two scopes
        /// decide which sounds belong to which lifetime.
        /// </summary>
        private readonly Scope Scope;
        private readonly Scope SectionScope;
        private readonly GameplayScreenView GameView;

        private AudioClip _smallCheerClip;
        private AudioClip _largeCheerClip;
        private AudioClip _smallBatClip;
        private AudioClip _largeBatClip;
        private AudioClip _stumpClip;
        private AudioClip _heartbeatClip;
        private AudioClip _buzzerClip;
        private AudioClip _batSwooshClip;
        private AudioClip _booingCrowdClip;
        private AudioClip _batterStruckClip;

        /// <summary>
        /// A non-null handle blocks a second copy from starting. _loopAudio plays a looping clip
        /// that never ends by itself, so only HandleLastPlace(false) or HandleEndOfOver clears it.
        /// </summary>
        private Audio _loopAudio;
        private Audio _eliminatedAudio;
        private Audio _smallCheerAudio;

        public GameAudio(Scope scope, Scope sectionScope, GameplayScreenView gameView)
        {
            Scope = scope;
            SectionScope = sectionScope;
            GameView = gameView;
        }

        public void Initialise()
        {
            GameScreenModel GameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            // Calling Initialise twice would add every handler again and double each sound.
            GameView.HumanPlayerView.PlayerDismissal += handlePlayerOut;
            
            GameView.HumanPlayerView.Batter.SuccessfulBallStrike += ballHit;
            GameView.HumanPlayerView.BallMissed += ballMissed;
            GameView.HumanPlayerView.BatterSwing += swooshSound;
            GameView.HumanPlayerView.Batter.BatterStruck += batterStruck;

            if (GameScreenModel.GameRunner.GameModel.Settings.Mode.Type == Logic.Game.Modes.ModeType.BattleRoyale)
            {
                GameScreenModel.GameRunner.PlayerRoundScoreReceived += OtherPlayerOut;
            }
        }

        /// <summary>
        /// Actively loads all the game audio.
        /// </summary>
        /// <returns>The all content.</returns>
        public IEnumerator LoadAllContent()
        {
            // Loads the whole Audio group into SectionScope and yields until it arrives; each
            // indexer lookup below throws KeyNotFoundException if the group lacks that key.
            Future<System.Collections.Generic.Dictionary<object, AudioClip>> futureAudio = GameGlobals.AssetManager.LoadGroupAsync<Generated._Assets.Audio, AudioClip>(SectionScope);

            yield return futureAudio;

            //Map all the loaded audio clips
            _smallCheerClip = futureAudio.Value[Generated._Assets.Audio.cheering_medium];
            _largeCheerClip = futureAudio.Value[Generated._Assets.Audio.cheering_T20];
            _smallBatClip = futureAudio.Value[Generated._Assets.Audio.hit];
            _largeBatClip = futureAudio.Value[Generated._Assets.Audio.hit_big];
            _stumpClip = futureAudio.Value[Generated._Assets.Audio.stumps];
            _buzzerClip = futureAudio.Value[Generated._Assets.Audio.buzzer];
            _booingCrowdClip = futureAudio.Value[Generated._Assets.Audio.crowd_boo];
            _batSwooshClip = futureAudio.Value[Generated._Assets.Audio.bat_whoosh];
            _heartbeatClip = futureAudio.Value[Generated._Assets.Audio.heart_beat_loop];
            _batterStruckClip = futureAudio.Value[Generated._Assets.Audio.ball_body];
        }

        /// <summary>
        /// Event subscription for when the ball is succesfully hit
        /// </summary>
        /// <param name="timingOffset"></param>
        /// <param name="action"></param>
        /// <param name="hitForce"></param>
        private void ballHit(float timingOffset, BattingAction action, float hitForce)
        {
            // angle is the gap between the action's HitForce and the actual hitForce. For an
            // action HitForce of 50, hitForce 45 gives 5 (big bat sound and big cheer), 30 gives
            // 20 (small bat sound and small cheer), and 20 gives 30 (small bat sound, no cheer). A
            // hitForce above the action's value gives a negative gap, which also counts as under
            // 10.
            float angle = action.HitForce - hitForce;

            if (angle < 10)
            {
                GameGlobals.AudioManager.PlayOneShotAudio(_largeBatClip, SectionScope);
            }
            else
            {
                GameGlobals.AudioManager.PlayOneShotAudio(_smallBatClip, SectionScope);
            }

            // A zero hitForce boos whatever the gap; with an action HitForce of 50 the gap is 50,
            // so the small bat sound still plays first.
            if (hitForce == 0f)
            {
                GameGlobals.AudioManager.PlayOneShotAudio(_booingCrowdClip, SectionScope);
            }
            else
            { if (angle < 10f)
                {
                    GameGlobals.AudioManager.PlayOneShotAudio(_largeCheerClip, SectionScope);
                }
                else if (angle < 25f)
                {
                    GameGlobals.AudioManager.PlayOneShotAudio(_smallCheerClip, SectionScope);
                }
                else
                {
                    //no sound for now
                }
            }
        }

        /// <summary>
        /// Subscription for when the ball is completely missed.
        /// </summary>
        private void ballMissed()
        {
            GameGlobals.AudioManager.PlayOneShotAudio(_booingCrowdClip, SectionScope);
        }

        /// <summary>
        /// event subscription for when the player is eliminated;
        /// </summary>
        private void handlePlayerOut()
        {
            GameGlobals.AudioManager.PlayOneShotAudio(_stumpClip, SectionScope);
            GameGlobals.AudioManager.PlayOneShotAudio(_booingCrowdClip, SectionScope);
            // No Deleted hook clears this field here, so when sounds are on it stays non-null
            // after the buzzer ends, and OtherPlayerOut will not start another buzzer.
            _eliminatedAudio = GameGlobals.AudioManager.PlayOneShotAudio(_buzzerClip, Scope);
        }

        /// <summary>
        /// Event subscription called when the user performs a swing motion.
        /// </summary>
        private void swooshSound()
        {
            GameGlobals.AudioManager.PlayOneShotAudio(_batSwooshClip, SectionScope);
        }


        private void batterStruck()
        {
            GameGlobals.AudioManager.PlayOneShotAudio(_batterStruckClip, SectionScope);
        }

        /// <summary>
        /// Called at the end of the over. Helps get rid of looped audio clips.
        /// </summary>
        public void HandleEndOfOver()
        {
            // The looped heartbeat is stopped and the reference dropped.
            if (_loopAudio != null)
                _loopAudio.Stop();

            // Clearing the field lets the next HandleLastPlace(true) start a fresh heartbeat; the
            // stopped Audio deletes itself on its next Update.
            _loopAudio = null;
        }

        /// <summary>
        /// Used in Batting Royale mode. Evaluates whether the opponent has been knocked out.
        /// </summary>
        /// <param name="playerData"></param>
        /// <param name="score"></param>
        public void OtherPlayerOut(PlayerData playerData, RoundScore score)
        {
            GameScreenModel GameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();

            // The loop only checks that the local player is in AllPlayers and stops at the first
            // match; if the player is absent, no sound plays.
            for (int n = 0; n < GameScreenModel.GameScorerModel.AllPlayers.Length; n++)
            {
                PlayerData pd = GameScreenModel.GameScorerModel.AllPlayers[n];
                if (pd == GameScreenModel.Player)
                {
                    if (score.HasLostWicket && playerData != GameScreenModel.Player)
                    {
                        if(_eliminatedAudio == null)
                        {
                            // The Deleted hook clears the field once the buzzer ends, so a later
                            // knockout can play it again; with sounds off the call returns null
                            // and no hook is added.
                            _eliminatedAudio = GameGlobals.AudioManager.PlayOneShotAudio(_buzzerClip, Scope);
                            if (_eliminatedAudio != null)
                            {
                                _eliminatedAudio.Deleted += t => _eliminatedAudio = null;
                            }
                        }

                        if(_smallCheerAudio == null)
                        {
                            _smallCheerAudio = GameGlobals.AudioManager.PlayOneShotAudio(_smallCheerClip, SectionScope);
                            if (_smallCheerAudio != null)
                            {
                                _smallCheerAudio.Deleted += t => _smallCheerAudio = null;
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Called each round to notify if the player is currently the last place.
        /// </summary>
        /// <param name="doLastPlace"></param>
        public void HandleLastPlace(bool doLastPlace)
        {
            // Repeated true calls keep a single heartbeat and play the small cheer only when the
            // loop starts.
            if (doLastPlace)
            {
                if (_loopAudio == null)
                {
                    // With sounds disabled this returns null, so each later true call tries again.
                    _loopAudio = GameGlobals.AudioManager.PlayLoopedAudio(_heartbeatClip, Scope);
                    GameGlobals.AudioManager.PlayOneShotAudio(_smallCheerClip, SectionScope);
                }
            }
            else
            {
                if (_loopAudio != null)
                    _loopAudio.Stop();

                _loopAudio = null;
            }
        }
    }
}
