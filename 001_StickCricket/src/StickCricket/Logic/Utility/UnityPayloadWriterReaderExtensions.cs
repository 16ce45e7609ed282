/*
 * Adds PayloadWriter and PayloadReader extensions that encode AnimationCurve, Keyframe, Color and
 * Vector3 as flat sequences of primitives. Nothing in the stream labels the fields, so each Get
 * method must read them in exactly the order its Put wrote them. Changing one side without the
 * other misaligns every later read. Enum values are written as ToString text and parsed back with
 * Enum.Parse.
 */
using System;
using System.Collections.Generic;
using Tech.Networking;
using UnityEngine;

namespace StickCricket.Logic.Utility
{
    public static class UnityPayloadWriterReaderExtensions
    {
        public static void Put (this PayloadWriter payloadWriter, AnimationCurve animationCurve)
        {
            // The key count goes first so the reader knows how many keyframes follow. The layout
            // is count, keyframes, pre wrap name, then post wrap name.
            payloadWriter.Put(animationCurve.Keys.Length);

            for (var i = 0; i < animationCurve.Keys.Length; i++)
            {
                payloadWriter.Put(animationCurve.Keys[i]);
            }
            
            payloadWriter.Put (animationCurve.PreWrapMode.ToString ());
            payloadWriter.Put (animationCurve.PostWrapMode.ToString ());
        }
        
        public static AnimationCurve GetAnimationCurve(this PayloadReader payloadReader)
        {
            var keyCount = payloadReader.GetInt();
            // A negative count is rejected with FormatException, while zero yields a curve with no
            // keys.
            if (keyCount < 0)
            {
                throw new FormatException("Invalid keyframe count: " + keyCount);
            }

            var keyFrames = new List<Keyframe>();

            for (var i = 0; i < keyCount; i++)
            {
                keyFrames.Add(payloadReader.GetKeyframe());
            }
            
            // Enum.Parse throws ArgumentException for a string that is neither a member name nor a
            // number.
            var preWrap = (WrapMode) Enum.Parse(typeof(WrapMode), payloadReader.GetString());
            var postWrap = (WrapMode) Enum.Parse(typeof(WrapMode), payloadReader.GetString());
            
            return new AnimationCurve(keyFrames.ToArray(), preWrap, postWrap);
        }
        
        /// Keyframes
        
        public static void Put(this PayloadWriter payloadWriter, Keyframe keyFrame)
        {
            // Each key is written as seven values: six floats followed by the weighted mode's
            // name, matching the read order in GetKeyframe.
            payloadWriter.Put(keyFrame.time);
            payloadWriter.Put(keyFrame.value);
            payloadWriter.Put(keyFrame.inTangent);
            payloadWriter.Put(keyFrame.outTangent);
            payloadWriter.Put(keyFrame.inWeight);
            payloadWriter.Put(keyFrame.outWeight);
            payloadWriter.Put(keyFrame.weightedMode.ToString());
        }
        
        public static Keyframe GetKeyframe(this PayloadReader payloadReader)
        {
            var time = payloadReader.GetFloat();
            var value = payloadReader.GetFloat();
            var inTangent = payloadReader.GetFloat();
            var outTangent = payloadReader.GetFloat();
            var inWeight = payloadReader.GetFloat();
            var outWeight = payloadReader.GetFloat();
            // weightedMode is set after construction because the six-argument Keyframe constructor
            // does not take it.
            var weightedMode = (WeightedMode) Enum.Parse(typeof(WeightedMode), payloadReader.GetString());

            return new Keyframe(time, value, inTangent, outTangent, inWeight, outWeight){weightedMode = weightedMode};
        }
    
        public static void Put(this PayloadWriter payloadWriter, Color colour)
        {
            // Written as r, g, b, a, which is the order GetColour reads back.
            payloadWriter.Put(colour.r);
            payloadWriter.Put(colour.g);
            payloadWriter.Put(colour.b);
            payloadWriter.Put(colour.a);
        }
        
        public static Color GetColour (this PayloadReader payloadReader) {
            float r = payloadReader.GetFloat ();
            float g = payloadReader.GetFloat ();
            float b = payloadReader.GetFloat ();
            float a = payloadReader.GetFloat ();
            return new Color (r, g, b, a);
        }
        
        public static void Put(this PayloadWriter payloadWriter, Vector3 vector3)
        {
            // The x, y, z order must match GetVector3.
            payloadWriter.Put(vector3.x);
            payloadWriter.Put(vector3.y);
            payloadWriter.Put(vector3.z);
        }

        public static Vector3 GetVector3(this PayloadReader payloadReader)
        {
            var x = payloadReader.GetFloat();
            var y = payloadReader.GetFloat();
            var z = payloadReader.GetFloat();

            return new Vector3(x, y, z);
        }
    }
}
