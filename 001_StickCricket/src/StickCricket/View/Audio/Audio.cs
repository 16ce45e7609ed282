using System;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Audio
{
    /// <summary>
    /// Wraps one AudioSource on its own GameObject and deletes itself once playback finishes.
    /// </summary>
    public class Audio : Service
    {
        private bool _hasStartedPlaying = false;
        private readonly AudioSource AudioSource;

        /// <summary>
        /// Constructor for the <see cref="Audio"/> class.
        /// </summary>
        /// <param name="audioClip"></param>
        /// <param name="scope"></param>
        /// <param name="isLooped"></param>
        public Audio(AudioClip audioClip, Scope scope, bool isLooped = false)
            : base("Service")
        {
            // Registering with the scope ties this audio's lifetime to it, so deleting the scope
            // deletes the audio.
            scope.AddDependant(this);
            GameObject gameObject = scope.NewGameObject("AudioSource");
            AudioSource = gameObject.AddComponent<AudioSource>();
            // Playback starts only through Play, never when the object wakes.
            AudioSource.playOnAwake = false;
            AudioSource.clip = audioClip;
            AudioSource.volume = 1.0f;
            AudioSource.loop = isLooped;

            // Stop throws when nothing plays, so it is called only while the source is still
            // playing.
            Deleted += t =>
            {
                if (AudioSource.isPlaying)
                {
                    Stop();
                }
            };
        }

        /// <summary>
        /// Plays the audio.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public void Play()
        {
            if (AudioSource.isPlaying)
            {
                // Play may be called once per playback; a second call while sounding throws.
                throw new InvalidOperationException("Audio is already playing.");
            }

            AudioSource.Play();
            _hasStartedPlaying = true;
        }

        /// <summary>
        /// Stops the audio.
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        public void Stop()
        {
            if (AudioSource.isPlaying == false)
            {
                // Stopping a silent source throws, so callers must check or track playing state.
                throw new InvalidOperationException("Audio is not playing.");
            }

            AudioSource.Stop();
        }

        public override void Update()
        {
            base.Update();

            //Stop playing audio and delete self when audio isPlaying has gone from true to false.
            //You could not check for this condition and just leave the audio objects forever
            //until the scope is deleted but this will allow silent sounds to be deleted.
            if (_hasStartedPlaying && !AudioSource.isPlaying)
            {
                Delete();
            }
        }
    }
}
