/*
 * ScoreType is short-backed, with None at -2 and Wicket at -1. Each run value equals its count, so
 * Six is 6 and there is no 5.
 */
using StickCricket.Logic.Game.Data;

using System;

using UnityEngine;

using Random = UnityEngine.Random;

namespace StickCricket.Logic.Game.Scoring
{
    public enum ScoreType : short
    {
        None = -2,
        Wicket = -1,
        Zero = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Six = 6
    }

    public interface IScoreGenerator
    {
        public int GenerateScore(ScoreType scoreType);
    }
}
