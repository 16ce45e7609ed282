/*
 * Holds a Unity animation curve's keyframes and pre and post wrap modes in read-only fields and
 * converts to and from UnityEngine.AnimationCurve. The payload extensions write and read it field
 * by field.
 */
using Tech.Networking;
using UnityEngine;

namespace StickCricket.Logic.Utility
{
    public class AnimationCurve
    {
        public readonly Keyframe[] Keys;
        public readonly WrapMode PreWrapMode;
        public readonly WrapMode PostWrapMode;

        public AnimationCurve (UnityEngine.AnimationCurve unityAnimationCurve) : this(unityAnimationCurve.keys, unityAnimationCurve.preWrapMode, unityAnimationCurve.postWrapMode) { } 

        public AnimationCurve(Keyframe[] keyFrames, WrapMode preWrapMode, WrapMode postWrapMode)
        {
            // The array reference is stored as given, so later changes to the caller's array
            // appear in Keys.
            Keys = keyFrames;
            PreWrapMode = preWrapMode;
            PostWrapMode = postWrapMode;
        }

        public UnityEngine.AnimationCurve ToUnityAnimationCurve()
        {
            return new UnityEngine.AnimationCurve(Keys) { preWrapMode = PreWrapMode, postWrapMode = PostWrapMode};
        }        
    }
}
