/*
 * View-side data for a box: a gacha sprite asset and a Spine skin name, keyed by an ID fixed at
 * construction.
 */
using StickCricket.Generated._Assets;
using StickCricket.Logic.Meta.Data;

namespace StickCricket.View.Meta.Game.Data.Boxes
{
    public class Box_Game : IMetaData
    {
        public uint ID { get; private set; }
        
        public GachaSprites SpriteAsset;

        public string SpineSkinName;
        
        public Box_Game(uint id)
        {
            ID = id;
        }
    }
}
