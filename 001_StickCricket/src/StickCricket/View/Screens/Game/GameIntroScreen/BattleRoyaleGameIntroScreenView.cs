/*
 * Intro screen for battle royale games, filled in from the current opponent bowler each time the
 * screen is entered. PostLoad wraps the loaded prefab in a layout. EnteredScreen then calls setup,
 * which writes the bowler's name, style, card art and glow colours into that layout.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.GameIntroScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.Game.GameIntroScreen;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Presenter;
using UnityEngine.UI;

namespace StickCricket.View.Screens.Game.GameIntroScreen
{
    internal class BattleRoyaleGameIntroScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameIntroScreenView, IScreenView
    {
        private Introscreenlayout _layout;

        public BattleRoyaleGameIntroScreenView(GameSection section) : base(section, "Section Screen View")
        {
        }

        protected override object PrefabKey => StickCricket.Generated._Assets._Menus._Game.IntroScreen.BattingRoyaleIntroScreen;

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = new Introscreenlayout(Physical.GameObject);
        }

        private void setup()
        {
            // The bowler panel is shown only once onboarding is complete; the texts and images
            // below are still set while it is hidden.
            _layout._bowlerpanelGameobject.SetActive(Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete());
            var bowlerData = StickCricket.View.Core.GameGlobals.MetaData.BowlerData[Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GetCurrentOpponentBowlerID()];
            _layout._bowlernameTextmeshprougui.text = bowlerData.Data.Name;
            _layout._bowlernameTextmeshprougui.color = bowlerData.GameData.BowlerTextColour.ToUnityColour();
            // The card art is found through a card ID computed from the bowler's item ID as a
            // Bowler card, and then through the collected visual for that card.
            var cardData = StickCricket.View.Core.GameGlobals.MetaData.CardsData[Logic.Meta.Data.Cards.Card.CalculateCardIDFromItemID(Logic.Meta.Data.Cards.CardType.Bowler, bowlerData.ID)];
            var cardSprite = StickCricket.View.Core.GameGlobals.CardSpriteManager.CollectedCardVisuals[cardData.GameData.CardVisualCollected];
            _layout._bowlergraphicImage.sprite = cardSprite;
            _layout._bowlerstyleTextmeshprougui.text = bowlerData.GameData.Style.ToString();
            // The glow colour tints both the title back panel and the neon glow image.
            _layout._titleBackPanel.color = bowlerData.GameData.BowlerGlowColour.ToUnityColour();
            _layout._neonglowImage.color = bowlerData.GameData.BowlerGlowColour.ToUnityColour();
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            setup();
        }
    }
}
