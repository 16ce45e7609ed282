/*
 * Declares rarity and difficulty enums. GameRarityLevel reserves 0 for None, so Common is 1 here,
 * not 0.
 */
using System;

namespace StickCricket.Logic.Game.Data
{
    [Serializable]
    public enum GameRarityLevel
    {
        None,
        Common,
        Rare,
        Epic
    }

    [Serializable]
    public enum StadiumSkillLevel
    {
        Easy,
        Medium,
        Hard
    }
}
