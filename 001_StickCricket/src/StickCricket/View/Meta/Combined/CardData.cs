/*
 * Pairs a logic-side Card with its view-side Card_Game so both travel as one IMetaData entry whose
 * ID comes from the Card.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.View.Meta.Game.Data.Cards;

namespace StickCricket.View.Meta.Combined
{
    public class CardData : IMetaData
    {
        public readonly Card       Data;
        public readonly Card_Game  GameData;
        
        public CardData(Card data,Card_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
