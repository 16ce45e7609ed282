/*
 * View-side stadium data linking a read-only ID to a Levels value and a colour, both assigned
 * after construction.
 */
using StickCricket.Generated._Assets;
using StickCricket.Logic.Meta.Data;
using Tech.Unity;

namespace StickCricket.View.Meta.Game.Data.Stadiums
{
    public class Stadium_Game : IMetaData
    {
        private readonly uint _ID;
        public uint ID => _ID;

        public Levels   Level;
        
        public Colour   Colour;
        
        public Stadium_Game(uint id) {
            _ID = id;
        }
    }
}
