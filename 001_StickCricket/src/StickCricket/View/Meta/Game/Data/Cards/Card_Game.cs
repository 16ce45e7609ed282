/*
 * View-side card visuals, with separate visuals for the collected and uncollected states, keyed by
 * a read-only ID set in the constructor.
 */
using StickCricket.Generated._Assets._CardSprites;
using StickCricket.Logic.Meta.Data;

namespace StickCricket.View.Meta.Game.Data.Cards
{
    public class Card_Game : IMetaData
    {
        private readonly uint _ID;
        public uint ID => _ID;

        public CollectedCardVisual      CardVisualCollected;
        public UnCollectedCardVisual    CardVisualUnCollected;
        
        public Card_Game(uint id)
        {
            _ID = id;
        }
    }
}
