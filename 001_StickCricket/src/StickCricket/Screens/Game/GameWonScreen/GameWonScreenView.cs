/*
 * Loads the game-won screen prefab, binds its generated layout once loaded, and forwards presses
 * of its continue button to listeners of ContinueButtonPressed, so a presenter can react without
 * touching Unity UI.
 */
using System;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.GameWonScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.View;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using UnityEngine.UI;

namespace StickCricket.Screens.Game.GameWonScreen
{
    class GameWonScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameWonScreenView
    {
        protected override object PrefabKey => _Assets._Menus.Game.GameWonScreen;

        public event Action ContinueButtonPressed;
        private GameWonScreenLayout _layout;
        private Button _continueButton;

        public GameWonScreenView(GameSection section) : base(section)
        {
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            
            
            // The layout wraps the loaded prefab's GameObject, so it is built here, after loading,
            // rather than in the constructor.
            _layout = new GameWonScreenLayout(Physical.GameObject);
            _continueButton = _layout._continuebuttonButton;
            _continueButton.onClick.AddListener(onContinueButtonPressed);
        }

        void onContinueButtonPressed()
        {
            ContinueButtonPressed?.Invoke();
        }
    }
}
