using StickCricket.Generated._Assets._Game._Batter;
using StickCricket.Generated._Assets._Game._BattingActions;
using StickCricket.Logic.Meta.Data;

namespace StickCricket.View.Meta.Game.Data.Bats
{
    /// <summary>
    /// ID is fixed at construction. The bat material and special batting action are public fields
    /// assigned afterwards.
    /// </summary>
    public class Bat_Game : IMetaData
    {
        public uint ID { get; private set; }
        
        // The material to set onto the 3D bat in the Cricket ball launcher
        public Generated._Assets._Game._Batter.Bats BatMaterial;

        public Alternate_Shots SpecialBattingAction;
        
        public Bat_Game(uint id)
        {
            ID = id;
        }
    }
}
