/*
 * View-side presentation data for a bowler: style, animation ID, character, and glow and text
 * colours. The ID is fixed at construction, and both colours start with every component at 1 until
 * they are assigned.
 */
using StickCricket.Generated._Assets._Game._Bowler;
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Bowlers;
using Tech.Unity;

namespace StickCricket.View.Meta.Game.Data.Bowlers
{
    public class Bowler_Game : IMetaData
    {
        public BowlerStyle Style;
        
        public string BowlerAnimationID;
        
        public Colour BowlerGlowColour;
        
        public Colour BowlerTextColour;
        
        public BowlerCharacters Character;

        private readonly uint _ID;
        public uint ID => _ID;

        public Bowler_Game(uint id) {

            _ID = id;

            BowlerGlowColour = new Colour(1,1,1,1);

            BowlerTextColour = new Colour(1,1,1,1);
        }
    }
}
