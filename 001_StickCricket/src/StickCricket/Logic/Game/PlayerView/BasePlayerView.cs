/*
 * Holds shared state and bowler logic for one player in a match: the player's own selected bowler,
 * the opponent's bowler and the per-round deliveries received for the current over.
 * SetBowlingDataForRound stores the opponent data. Each later RunRound call picks that round's
 * delivery before passing it to the subclass's RunRound. ValidateSelectedBowler keeps a player
 * from picking the same bowler in consecutive overs and records each pick.
 */
using System.Collections;
using System.Collections.Generic;
using Tech.Flow;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Networking;
using Tech.General;

namespace StickCricket.Logic.Game.PlayerView
{
    public abstract class BasePlayerView : Service, IPlayerView
    {
        private readonly PlayerData _PlayerData;
        /// <summary>
        /// Opponent deliveries for the current over, indexed by round minus one; null until
        /// SetBowlingDataForRound runs.
        /// </summary>
        BowlingAction[] _currentDeliveries;

        public uint SelectedBowlerID { get; set; }
        public int SelectedBowlerLevel { get; set; }
        public Bowler SelectedBowler => MetaData.Instance.Bowlers[SelectedBowlerID];

        public PlayerData PlayerData
        {
            get
            {
                return _PlayerData;
            }
        }

        public uint CurrentOpponentBowlerID { get; set; }
        public int CurrentOpponentBowlerLevel { get; set; }
        public Bowler CurrentOpponentBowler => MetaData.Instance.Bowlers[CurrentOpponentBowlerID];
        public BowlingAction CurrentOpponentDelivery { get; private set; }

        public List<uint> PreviousBowlerIDs { get; private set; }
        public List<uint> PreviousOpponentBowlerIDs { get; private set; }

        public abstract ConnectivityState Connectivity { get; }

        public BasePlayerView(PlayerData playerData) : base("Service")
        {
            _PlayerData = playerData;
            // The first card in the deck's bowler list is the default pick, so the deck needs at
            // least one bowler card; the level comes from the parallel level array at the same
            // index.
            SelectedBowlerID = Card.CalculateItemIDFromCardID(CardType.Bowler, PlayerData.CardDeck.BowlerDeckCardIDs[0]);
            SelectedBowlerLevel = PlayerData.CardDeck.BowlerDeckCardLevels[0];
            PreviousBowlerIDs = new List<uint>();
            PreviousOpponentBowlerIDs = new List<uint>();
        }

        public void AddAsDependant(Transient parent)
        {
            parent.AddDependant(this);
        }

        public void SetBowlingDataForRound(uint bowlerID, int bowlerLevel, BowlingAction[] deliveries)
        {
            CurrentOpponentBowlerID = bowlerID;
            CurrentOpponentBowlerLevel = bowlerLevel;
            // Each received bowler is appended, so the list keeps one entry per call, in order.
            PreviousOpponentBowlerIDs.Add(bowlerID);
            Log.Info($"Set opponent bowler as {bowlerID} with level {CurrentOpponentBowlerLevel}", true);
            _currentDeliveries = deliveries;
        }

        public virtual Future<RoundScore> RunRound(uint currentRound)
        {
            Bowler bowler = CurrentOpponentBowler;
            // Rounds are numbered from 1, so round 3 uses deliveries[2]. A round of 0 would wrap
            // this uint index.
            uint roundIndex = currentRound - 1;
            // With no deliveries stored, the subclass receives a null delivery.
            CurrentOpponentDelivery = _currentDeliveries != null ? _currentDeliveries[roundIndex] : null;
            return RunRound(bowler, CurrentOpponentDelivery, currentRound);
        }

        protected abstract Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound);

        public void ValidateSelectedBowler()
        {
            // The pick changes only when it repeats the last recorded bowler. With deck bowlers A,
            // B, C and last pick A, a selection of A becomes B, with B's level. If every deck card
            // is A, the pick stays A.
            if (PreviousBowlerIDs.Count > 0 && PreviousBowlerIDs[PreviousBowlerIDs.Count - 1] == SelectedBowlerID)
            {
                for (int i = 0; i < PlayerData.CardDeck.BowlerDeckCardIDs.Length; i++)
                {
                    // This compares the bowler item ID worked out from the card, as the swap uses.
                    if (Card.CalculateItemIDFromCardID(CardType.Bowler, PlayerData.CardDeck.BowlerDeckCardIDs[i]) != SelectedBowlerID)
                    {
                        SelectedBowlerID = Card.CalculateItemIDFromCardID(CardType.Bowler, PlayerData.CardDeck.BowlerDeckCardIDs[i]);
                        SelectedBowlerLevel = PlayerData.CardDeck.BowlerDeckCardLevels[i];
                        break;
                    }
                }
            }

            // The final choice is recorded whether or not it changed, so the next over compares
            // against it.
            PreviousBowlerIDs.Add(SelectedBowlerID);
        }

        public abstract System.Collections.IEnumerator LoadGame();

        public abstract Transient SelectBowlers(uint currentOver);

        public abstract Transient StartOver(uint currentOver);
        public abstract Transient StartRound(uint currentRound);
    }
}
