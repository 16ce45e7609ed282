using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using System.Diagnostics.CodeAnalysis;
using Tech.Flow;
using Tech.Unity;
using Tech.Unity.AssetManagement;
using UnityEngine;

namespace StickCricket.View.Audio
{
    public class AudioManager
    {
        private readonly IAssetManager AssetManager;

        /// <summary>
        /// Constructor for the audio manager.
        /// </summary>
        /// <param name="assetManager"></param>
        public AudioManager(IAssetManager assetManager)
        {
            AssetManager = assetManager;
        }

        /// <summary>
        /// Loads an audio clip asynchronously. Note that this is optional, you can simply
        /// call on of the play audio functions and loading would be handled for you.
        /// </summary>
        /// <param name="audioKey">Audio Key.</param>
        [SuppressMessage("ReSharper", "ParameterHidesMember")]
        public Future<AudioClip> LoadAudioClipAsync(Generated._Assets.Audio audioKey, Scope scope)
        {
            // With sounds off no clip is loaded and the caller gets null instead of a future.
            bool audioClip = playingSounds();

            if (audioClip)
            {
                return AssetManager.LoadAsync<AudioClip>(audioKey, scope);
            }

            return null;
        }

        /// <summary>
        /// Plays an audio clip asynchronously. Playing this audio may happen after a delay
        /// if the clip specified needs to be loaded (which will depend on the asset provider).
        /// </summary>
        /// <param name="audioKey">Audio Key</param>
        [SuppressMessage("ReSharper", "ParameterHidesMember")]
        public Future<Audio> PlayOneShotAudioAsync(Generated._Assets.Audio audioKey, Scope scope)
        {
            // Null is returned when sounds are off, so callers must null-check the future.
            bool playAudio = playingSounds();
            if (playAudio)
            {
                Future<Audio> futureAudio = scope.NewFuture<Audio>("Future");
                Future<AudioClip> futureAudioClip = LoadAudioClipAsync(audioKey, scope);
                // The setting is read again when the clip arrives, so if sounds were turned off
                // meanwhile the future is set to null.
                futureAudioClip.Arrived += clip =>
                {
                    Audio audio = PlayOneShotAudio(clip, scope);
                    futureAudio.SetValue(audio);
                };
                return futureAudio;
            }

            return null;
        }

        /// <summary>
        /// Plays an audio clip asynchronously. Playing this audio may happen after a delay
        /// if the clip specified needs to be loaded (which will depend on the asset provider).
        /// </summary>
        /// <param name="audioKey">Audio Key</param>
        [SuppressMessage("ReSharper", "ParameterHidesMember")]
        public Future<Audio> PlayLoopedAudioAsync(Generated._Assets.Audio audioKey, Scope scope)
        {
            bool playAudio = playingSounds();
            if (playAudio)
            {
                Future<Audio> futureAudio = scope.NewFuture<Audio>("Future");
                Future<AudioClip> futureAudioClip = LoadAudioClipAsync(audioKey, scope);
                futureAudioClip.Arrived += clip =>
                {
                    Audio audio = PlayLoopedAudio(clip, scope);
                    futureAudio.SetValue(audio);
                };
                return futureAudio;
            }

            return null;
        }

        /// <summary>
        /// Plays an audio clip. This does not load the audio clip (you must call <see cref="LoadAudioClipAsync"/> first to load it).
        /// </summary>
        /// <param name="audioClip">Audio Clip</param>
        [SuppressMessage("ReSharper", "ParameterHidesMember")]
        public Audio PlayOneShotAudio(AudioClip audioClip, Scope scope)
        {
            // Every play method returns null when sounds are off; callers holding the result must
            // allow for that.
            bool playAudio = playingSounds();
            if (playAudio)
            {
                Audio audio = new Audio(audioClip, scope, false);
                audio.Play();

                return (audio);
            }

            return null;
        }

        /// <summary>
        /// Plays an audio clip. This does not load the audio clip (you must call <see cref="LoadAudioClipAsync"/> first to load it).
        /// </summary>
        /// <param name="audioClip">Audio Clip</param>
        [SuppressMessage("ReSharper", "ParameterHidesMember")]
        public Audio PlayLoopedAudio(AudioClip audioClip, Scope scope)
        {
            bool playAudio = playingSounds();
            if (playAudio)
            {
                Audio audio = new Audio(audioClip, scope, true);
                audio.Play();

                return (audio);
            }

            return null;
        }

        private bool playingSounds()
        {
            // The setting is read on every call, so a change applies to the next sound without
            // restarting.
            return Globals.PlayerData.GetDataModel<SettingsDataModel>().PlayingSounds;
        }
    }
}
