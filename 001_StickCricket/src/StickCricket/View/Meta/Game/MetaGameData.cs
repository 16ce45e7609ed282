/*
 * Builds the lookup tables that pair each item's meta record from MetaData.Instance with its game
 * record from the generated *_Game tables, for cards, bowlers, bats, stadiums and boxes. LoadData
 * first indexes every generated list by ID into the private dictionaries, and CombineData then
 * walks each meta dictionary and joins each entry to the game record with the same key.
 * CombineData depends on the private tables, so LoadData must run to completion first. Both are
 * iterators that yield between categories, so a coroutine runner spreads the work over several
 * resumptions instead of doing it all at once.
 */
using System.Collections;
using System.Collections.Generic;

using StickCricket.Generated.Meta.Data;
using StickCricket.Logic.Meta;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Meta.Game.Data.Bats;
using StickCricket.View.Meta.Game.Data.Bowlers;
using StickCricket.View.Meta.Game.Data.Boxes;
using StickCricket.View.Meta.Game.Data.Cards;
using StickCricket.View.Meta.Game.Data.Stadiums;

using Box = StickCricket.Logic.Meta.Data.Boxes.Box;

namespace StickCricket.View.Meta.Game
{
    internal class MetaGameData
    {
        /// <summary>
        /// Public joined tables, filled only by CombineData and keyed by the ID of each combined
        /// object; they stay null until it runs.
        /// </summary>
        public Dictionary<uint, CardData> CardsData;
        public Dictionary<uint, BowlerData> BowlerData;
        public Dictionary<uint, BatData> BatData;
        public Dictionary<uint, StadiumData> StadiumData;
        public Dictionary<uint, BoxData> BoxesData;

        /// <summary>
        /// ID-indexed copies of the generated game lists, filled by LoadData and read only by the
        /// combine methods.
        /// </summary>
        private Dictionary<uint, Card_Game> _cardGameData;
        private Dictionary<uint, Bowler_Game> _bowlerGameData;
        private Dictionary<uint, Bat_Game> _batGameData;
        private Dictionary<uint, Stadium_Game> _stadiumGameData;
        private Dictionary<uint, Box_Game> _boxGameData;

        /// <summary>
        /// Indexes one category per step and yields after each step except the last, so the caller
        /// resumes it four times to finish.
        /// </summary>
        public IEnumerator LoadData()
        {
            loadCardsGameDta();
            yield return null;

            loadBowlerGameData();
            yield return null;

            loadStadiumGameData();
            yield return null;

            loadBatGameData();
            yield return null;

            loadBoxesGameData();
        }

        /// <summary>
        /// Joins one category per step; each step indexes the private tables, so calling this
        /// before LoadData has filled them throws a NullReferenceException.
        /// </summary>
        public IEnumerator CombineData()
        {
            combineCardsData();
            yield return null;

            combineBowlerData();
            yield return null;

            combineStadiumData();
            yield return null;

            combineBatData();
            yield return null;

            combineBoxesData();
        }




        /// <summary>
        /// Dictionary.Add throws ArgumentException if two generated cards share an ID, so
        /// duplicates stop the load instead of one silently replacing the other; the four loaders
        /// below follow the same rule.
        /// </summary>
        private void loadCardsGameDta()
        {
            List<Card_Game> gameData = Cards_Game.Data;
            _cardGameData = new Dictionary<uint, Card_Game>();

            foreach (Card_Game card in gameData)
            {
                _cardGameData.Add(card.ID, card);
            }
        }

        private void loadBowlerGameData()
        {
            List<Bowler_Game> gameData = Bowlers_Game.Data;
            _bowlerGameData = new Dictionary<uint, Bowler_Game>();

            foreach (Bowler_Game bowler in gameData)
            {
                _bowlerGameData.Add(bowler.ID, bowler);
            }
        }

        private void loadBatGameData()
        {
            List<Bat_Game> gameData = Bats_Game.Data;
            _batGameData = new Dictionary<uint, Bat_Game>();

            foreach (Bat_Game bat in gameData)
            {
                _batGameData.Add(bat.ID, bat);
            }
        }

        private void loadStadiumGameData()
        {
            List<Stadium_Game> gameData = Stadiums_Game.Data;
            _stadiumGameData = new Dictionary<uint, Stadium_Game>();

            foreach (Stadium_Game stadium in gameData)
            {
                _stadiumGameData.Add(stadium.ID, stadium);
            }
        }

        private void loadBoxesGameData()
        {
            List<Box_Game> gameData = Boxes_Game.Data;
            _boxGameData = new Dictionary<uint, Box_Game>();

            foreach (Box_Game boxGame in gameData)
            {
                _boxGameData.Add(boxGame.ID, boxGame);
            }
        }





        /// <summary>
        /// The meta dictionary drives the join, so game records with no meta entry are left out,
        /// and a meta key with no game record makes the indexer throw KeyNotFoundException.
        /// </summary>
        private void combineCardsData()
        {
            CardsData = new Dictionary<uint, CardData>();

            foreach (var pair in MetaData.Instance.CardsData)
            {
                var combined = new CardData(pair.Value, _cardGameData[pair.Key]);
                // The entry is keyed by combined.ID rather than pair.Key, so a combined ID that
                // differs from its meta key, or repeats another one, changes the keys or makes Add
                // throw.
                CardsData.Add(combined.ID, combined);
            }
        }

        /// <summary>
        /// Same join as combineCardsData, over MetaData.Instance.Bowlers and the bowler game table.
        /// </summary>
        private void combineBowlerData()
        {
            BowlerData = new Dictionary<uint, BowlerData>();

            foreach (var pair in MetaData.Instance.Bowlers)
            {
                var combined = new BowlerData(pair.Value, _bowlerGameData[pair.Key]);
                BowlerData.Add(combined.ID, combined);
            }
        }

        /// <summary>
        /// Same join as combineCardsData, over MetaData.Instance.Bats and the bat game table.
        /// </summary>
        private void combineBatData()
        {
            BatData = new Dictionary<uint, BatData>();

            foreach (var pair in MetaData.Instance.Bats)
            {
                var combined = new BatData(pair.Value, _batGameData[pair.Key]);
                BatData.Add(combined.ID, combined);
            }
        }

        /// <summary>
        /// Same join as combineCardsData, over MetaData.Instance.StadiumData and the stadium game
        /// table.
        /// </summary>
        private void combineStadiumData()
        {
            StadiumData = new Dictionary<uint, StadiumData>();

            foreach (var pair in MetaData.Instance.StadiumData)
            {
                var combined = new StadiumData(pair.Value, _stadiumGameData[pair.Key]);
                StadiumData.Add(combined.ID, combined);
            }
        }

        /// <summary>
        /// Same join as combineCardsData, over MetaData.Instance.Boxes and the box game table.
        /// </summary>
        private void combineBoxesData()
        {
            BoxesData = new Dictionary<uint, BoxData>();

            foreach (var pair in MetaData.Instance.Boxes)
            {
                var combined = new BoxData(pair.Value, _boxGameData[pair.Key]);
                BoxesData.Add(combined.ID, combined);
            }
        }
    }
}
