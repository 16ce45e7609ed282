/*
 * Shows one bowler card in the selection panel with the bowler's name and card art and, on
 * request, the average run rate and last-over runs. It remembers the bowler ID and level it was
 * last set up with and whether it is selected, which GameBowlerSelectView reads to preselect,
 * disable and report cards. A click only raises OnBowlerCardSelected with this panel; the panel
 * does not select itself.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Core;
using StickCricket.View.Meta.Combined;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Utility;
using System;
using TMPro;
using UnityEngine.Events;
using Tech.Unity;

namespace StickCricket.View.Screens.GameClash.BowlerSelect
{
    public class BowlerSelectCardPanelView : StickCricketPhysical
    {
        public event Action<BowlerSelectCardPanelView> OnBowlerCardSelected;

        private BowlerSelectCardPanelLayout _layout;
        private GameCardView _cardView;

        public uint CurrentBowlerDataID { get; private set; }

        public int CurrentBowlerDataLevel { get; private set; }

        public bool IsSelected { get; private set; }

        protected override object PrefabKey => _Assets._Menus.GameClash.BowlerSelectCard;

        public BowlerSelectCardPanelView( Scope scope ) : base( scope, "StickCricketPhysical")
        {
            // The inner card view shares this panel's scope and is instantiated and anchored into
            // the layout in PostInstantiate, so SetupBowler needs PostInstantiate to have run.
            _cardView = new GameCardView( scope, CardType.Bowler, false );
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BowlerSelectCardPanelLayout>();
            _layout._BowlerSelectButton.onClick.AddListener( onBowlerCardClicked );

            _cardView.Instantiate();
            _cardView.AnchorBaseCardToParent( _layout._CardViewParent );
        }

        public void SetupBowler( uint cardDataID, int bowlerLevel, bool showRunRates )
        {
            var cardData = GameGlobals.MetaData.CardsData[ cardDataID ];
            // The card's ItemID leads to the bowler entry, so the stored CurrentBowlerDataID is
            // the bowler ID, not the card ID passed in.
            var bowlerData = GameGlobals.MetaData.BowlerData[ cardData.Data.ItemID ];

            CurrentBowlerDataID = bowlerData.ID;
            CurrentBowlerDataLevel = bowlerLevel;

            _layout._BowlerNameText.text = bowlerData.Data.Name;
            _cardView.SetupCard( cardDataID, bowlerLevel );

            if ( showRunRates )
            {
                var bowlerStats = Globals.PlayerData.GetDataModel<PlayerCardStatsDataModel>().GetBowlerDataForID( bowlerData.ID );
                // The average rate shows only when at least one over is recorded; F1 gives one
                // decimal, so 6.47 becomes "6.5 RUNS".
                if ( bowlerStats != null &&
                    bowlerStats.BowlerOverHistory.Count > 0 )
                {
                    _layout._AverageRRObj.SetActive( true );
                    _layout._AverageRRTextTextmeshprougui.text = bowlerStats.GetAverageRunRate().ToString( "F1" ) + " RUNS";
                }
                else
                {
                    _layout._AverageRRObj.SetActive( false );
                }

                // Last-over runs show only when this bowler is among the human side's previous
                // bowlers; without stats the text reads "0 RUNS".
                var preBowlerIDs = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.HumanPlayerView.PreviousBowlerIDs;
                bool wasBowledThisInning = false;
                for ( var i = 0; i < preBowlerIDs.Count; i++ )
                {
                    if ( preBowlerIDs[ i ] == bowlerData.ID )
                    {
                        wasBowledThisInning = true;
                    }
                }

                if ( wasBowledThisInning )
                {
                    if ( bowlerStats != null )
                        _layout._LastOverTextTextmeshprougui.text = bowlerStats.GetLastOverScore().ToString() + " RUNS";
                    else
                        _layout._LastOverTextTextmeshprougui.text = "0 RUNS";

                    _layout._LastOverObj.SetActive( true );
                }
                else
                {
                    _layout._LastOverObj.SetActive( false );
                }
            }
            else
            {
                // Without run rates both extras are hidden, so a reused panel does not keep values
                // from an earlier setup.
                _layout._AverageRRObj.SetActive( false );
                _layout._LastOverObj.SetActive( false );
            }
        }

        public void SetBowlerSelected( bool isSelected )
        {
            _layout._SelectedStateObj.SetActive( isSelected );
            IsSelected = isSelected;
        }

        /// <summary>
        /// A disabled card cannot be clicked and shows the unavailable overlay instead.
        /// </summary>
        public void SetBowlerCardInteractive( bool isInteractive )
        {
            _layout._BowlerSelectButton.interactable = isInteractive;
            _layout.BowlerUnavailableObj.SetActive( !isInteractive );
        }

        private void onBowlerCardClicked()
        {
            OnBowlerCardSelected?.Invoke( this );
        }
    }
}
