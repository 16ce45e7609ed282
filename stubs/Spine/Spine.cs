// Stands in for the Spine runtime (Spine, Spine.Unity): skeletons are blank, so an animation set on a
// track is taken to end on the next update, which raises Complete.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        internal Animation(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Event
    {
    }

    public class TrackEntry
    {
        internal TrackEntry(Animation animation)
        {
            Animation = animation;
        }

        public Animation Animation { get; }
        internal bool IsComplete;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private readonly Dictionary<int, TrackEntry> Tracks = new Dictionary<int, TrackEntry>();

        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        /// <summary>Replaces the track's animation.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(new Animation(animationName));
            Tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>Advances the tracks: a blank animation has no length, so each one set since the last update completes.</summary>
        internal void Update(float delta)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(Tracks.Values))
            {
                if (!entry.IsComplete)
                {
                    entry.IsComplete = true;
                    Complete?.Invoke(entry);
                }
            }
        }
    }
}

namespace Spine.Unity
{
    /// <summary>A skeleton drawn in the UI; updates its animation state each frame.</summary>
    public class SkeletonGraphic : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

        /// <summary>A blank skeleton has no skins to switch.</summary>
        public void SetSkin(string skinName)
        {
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}
