using StickCricket.View.Screens.Game.GameplayScreen;
using StickCricket.View.Meta.Combined;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace StickCricket.View.Screens.Game.GameBowlerScreen
{
    /// <summary>
    /// Fills the bowler panel whenever the human player's bowler changes. It subscribes in PostLoad
    /// and never unsubscribes.
    /// </summary>
    class GameBowlerView
    {
        private readonly GameplayScreenView GameView;

        private GameplayBowlerPanelLayout _layout;
        private TextMeshProUGUI _firstNameText;
        private TextMeshProUGUI _secondNameText;
        private TextMeshProUGUI _typeText;
        private Image _avatar;

        public GameBowlerView(GameplayScreenView gameView)
        {
            GameView = gameView;
        }

        public void PostLoad(BaseGameplayScreenLayout layout)
        {
            _layout = layout._BowlerLayout;
            _firstNameText = _layout._BowlerFirstNametext;
            _secondNameText = _layout._BowlerSecondNametext;
            _typeText = _layout._BowlerTypeText;
            _avatar = _layout._BowlerAvatarImage;

            GameView.HumanPlayerView.BowlerChanged += setup;
        }

        private void setup(BowlerData data, UnityEngine.Sprite bowlerSprite)
        {
            // The split is capped at 2 parts, so the first name is the text before the first space
            // and the rest goes to the second line. A name with no space leaves the second line
            // empty.
            string[] splitBowlerName = data.Data.Name.Split(new char[] { ' ' }, 2);
            _firstNameText.text = splitBowlerName[0];
            _secondNameText.text = splitBowlerName.Length > 1 ? splitBowlerName[1] : string.Empty;
            _firstNameText.color = data.GameData.BowlerTextColour.ToUnityColour();
            _secondNameText.color = data.GameData.BowlerTextColour.ToUnityColour();
            _typeText.text = data.Data.Description;
            _avatar.sprite = bowlerSprite;
        }
    }
}
