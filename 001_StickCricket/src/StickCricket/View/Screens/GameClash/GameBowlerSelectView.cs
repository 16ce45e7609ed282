/*
 * Holds four bowler card panels in fixed slots and makes them act like radio buttons. SetupBowlers
 * fills the panels from the deck, selects the preselected bowler and disables the bowler who
 * bowled last. A click on any card selects only that card and is passed on through
 * OnBowlerCardSelected.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Data;
using StickCricket.View.Screens.GameClash.BowlerSelect;
using StickCricket.View.Utility;
using System;
using System.Linq;
using Tech.Unity;

namespace StickCricket.View.Screens.GameClash
{
    public class GameBowlerSelectView : StickCricketPhysical
    {
        public event Action<BowlerSelectCardPanelView> OnBowlerCardSelected;

        protected override object PrefabKey => _Assets._Menus.GameClash.BowlerSelectPanel;

        public BowlerSelectCardPanelView SelectedBowlerCardView
        {
            get
            {
                // First throws InvalidOperationException when no card is selected, for example
                // when no deck bowler matched preselectedBowlerID.
                return _bowlerCards.Where( ( card ) =>
                {
                    return card.IsSelected;

                } ).First();
            }
        }

        private BowlerSelectPanelLayout _layout;
        private BowlerSelectCardPanelView[] _bowlerCards;

        public GameBowlerSelectView( Scope scope ) : base( scope, "StickCricketPhysical" )
        {
            // Panels are created and subscribed here but only instantiated in PostInstantiate,
            // once the layout exists.
            _bowlerCards = new BowlerSelectCardPanelView[ 4 ];
            for ( int i = 0; i < 4; i++ )
            {
                _bowlerCards[ i ] = new BowlerSelectCardPanelView( Scope );
                _bowlerCards[ i ].OnBowlerCardSelected += onBowlerSelectionChanged;
            }
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BowlerSelectPanelLayout>();

            for ( int i = 0; i < _bowlerCards.Length; i++ )
            {
                _bowlerCards[ i ].Instantiate();
            }
        }

        public void SetupBowlers( PlayerCardDeck deckData, uint lastBowlerID, uint preselectedBowlerID )
        {
            // Deck slot i fills card i and is parented to location i+1; run rates are not shown in
            // this panel.
            for ( int i = 0; i < deckData.BowlerDeckCardIDs.Length; i++ )
            {
                _bowlerCards[ i ].SetupBowler( deckData.BowlerDeckCardIDs[ i ], deckData.BowlerDeckCardLevels[ i ], false );

                switch ( i )
                {
                    case 0:
                        _bowlerCards[ i ].SetParent( _layout._bowlerlocation1Gameobject, false );
                        break;
                    case 1:
                        _bowlerCards[ i ].SetParent( _layout._bowlerlocation2Gameobject, false );
                        break;
                    case 2:
                        _bowlerCards[ i ].SetParent( _layout._bowlerlocation3Gameobject, false );
                        break;
                    case 3:
                        _bowlerCards[ i ].SetParent( _layout._bowlerlocation4Gameobject, false );
                        break;
                }

                // Matching is by bowler ID: the preselected bowler is highlighted, and the one
                // that bowled last becomes unclickable, so a last bowler of 7 greys out whichever
                // card holds bowler 7. If both IDs are equal, that card is selected and disabled
                // at once.
                if ( _bowlerCards[ i ].CurrentBowlerDataID == preselectedBowlerID )
                {
                    _bowlerCards[ i ].SetBowlerSelected( true );
                }
                else
                {
                    _bowlerCards[ i ].SetBowlerSelected( false );
                }

                if ( _bowlerCards[ i ].CurrentBowlerDataID == lastBowlerID )
                {
                    _bowlerCards[ i ].SetBowlerCardInteractive( false );
                }
                else
                {
                    _bowlerCards[ i ].SetBowlerCardInteractive( true );
                }
            }
        }

        private void onBowlerSelectionChanged( BowlerSelectCardPanelView selectedBowlerCard )
        {
            // Every card other than the clicked one is deselected before the event is forwarded,
            // so SelectedBowlerCardView then finds the clicked card.
            for ( int i = 0; i < _bowlerCards.Length; i++ )
            {
                if ( _bowlerCards[ i ] == selectedBowlerCard )
                {
                    _bowlerCards[ i ].SetBowlerSelected( true );
                }
                else
                {
                    _bowlerCards[ i ].SetBowlerSelected( false );
                }
            }

            OnBowlerCardSelected?.Invoke( selectedBowlerCard );
        }
    }
}
