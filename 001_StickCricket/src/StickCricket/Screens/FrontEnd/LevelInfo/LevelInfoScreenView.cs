/*
 * Shows one stadium's entry fee and trophy reward on the level info screen. PostLoad wraps the
 * loaded prefab in a LevelInfoScreenLayout, hooks up the close button, and gathers six reward and
 * six trophy text fields into two lists. Each time the screen is activated, setUI writes the
 * stadium held by the model into all of them. Entering the screen and pressing back both play the
 * button sound. Back also raises BackButtonPressed.
 */
namespace StickCricket.Screens.FrontEnd.LevelInfo
{
    using System;
    using StickCricket.Logic.Core;
    using StickCricket.Logic.Screens.FrontEnd.LevelInfo;
    using StickCricket.Logic.Sections;
    using StickCricket.View.Core;
    using StickCricket.View.Screens.View;
    using PriveZa.Screens.Presenter;
    using UnityEngine;
    using UnityEngine.UI;
    using StickCricket.Generated;
    using _Assets = StickCricket.Generated._Assets;
    using System.Collections.Generic;
    using TMPro;

    internal class LevelInfoScreenView : SectionScreenView<LevelInfoScreenModel, FrontEndSection>, ILevelInfoScreenView
    {
        
        private LevelInfoScreenLayout _layout;
        
        private Button _backButton;

        public event Action BackButtonPressed;
        protected override object PrefabKey => _Assets._Menus.LevelSelect.LevelInfoScreen;

        public LevelInfoScreenView(FrontEndSection section) : base(section, nameof(LevelInfoScreenView))
        {
        }


        /// <summary>
        /// Filled in PostLoad in slot order 1 to 6. setUI indexes the trophy list with the reward
        /// list's bound, so both lists must keep the same count.
        /// </summary>
        List<TextMeshProUGUI> _rewardText = new List<TextMeshProUGUI>();
        List<TextMeshProUGUI> _trophiesText = new List<TextMeshProUGUI>();
        
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = new LevelInfoScreenLayout(Physical.GameObject);

            _backButton = _layout._closebuttonButton;
            
            _backButton.onClick.AddListener(onBackButtonClicked);

            _rewardText.Add(_layout._rewardtext1Textmeshprougui);
            _rewardText.Add(_layout._rewardtext2Textmeshprougui);
            _rewardText.Add(_layout._rewardtext3Textmeshprougui);
            _rewardText.Add(_layout._rewardtext4Textmeshprougui);
            _rewardText.Add(_layout._rewardtext5Textmeshprougui);
            _rewardText.Add(_layout._rewardtext6Textmeshprougui);

            _trophiesText.Add(_layout._trophytext1Textmeshprougui);
            _trophiesText.Add(_layout._trophytext2Textmeshprougui);
            _trophiesText.Add(_layout._trophytext3Textmeshprougui);
            _trophiesText.Add(_layout._trophytext4Textmeshprougui);
            _trophiesText.Add(_layout._trophytext5Textmeshprougui);
            _trophiesText.Add(_layout._trophytext6Textmeshprougui);
        }

        public override void SetActive(bool active)
        {
            base.SetActive(active);

            // The text is refreshed only on activation. It therefore shows whatever stadium was
            // put into the model before the transition, such as by the carousel's info button.
            if (active)
            {
                setUI();
            }
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
        }

        private void onBackButtonClicked()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            this.BackButtonPressed?.Invoke();
        }

        private void setUI()
        {
            for(int i =0; i < _rewardText.Count; i++)
            {
                // Every slot gets the same two numbers. For a fee of 500 and a win of 20, all six
                // reward texts read 500 and all six trophy texts read 20.
                _rewardText[i].text = Model.StadiumData.EntryFee.ToString();
                _trophiesText[i].text = Model.StadiumData.TrophiesWin.ToString();
            }

        }
    }
}
