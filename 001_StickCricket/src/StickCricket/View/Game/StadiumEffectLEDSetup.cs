/*
 * Serializable settings for one LED tile: its ID, a primary colour, a text colour, and a flames
 * flag that is off by default.
 */
using UnityEngine;

namespace StickCricket.View.Game{
    [System.Serializable]
    public class StadiumEffectLEDSetup{
        public int tileID;
        public Color primaryColour;
        public Color textColour;
        public bool doFlames = false;
    }
}
