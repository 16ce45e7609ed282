/*
 * Shows the in-match tutorial panels over the game screen, one at a time. After instantiation the
 * layout is wrapped and each panel's button is hooked to a handler. The tutorial manager calls
 * ActivateScreenViewForState to show the panel for a state, and a button press hides that panel
 * through activeStateComplete. _currentActiveObj is the shared state: it tracks the panel on
 * screen, is cleared whenever a panel is hidden, and is rebuilt from the saved onboarding state if
 * a button is pressed while nothing is tracked. Most buttons also tell the tutorial manager to
 * complete its step.
 */
using Microsoft.Win32.SafeHandles;
using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.OnBoarding;
using StickCricket.View.Core;
using StickCricket.View.Flow;
using StickCricket.View.OnBoarding;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Screens.OnBoarding
{
    using Assets = StickCricket.Generated._Assets;
    public class OnBoardingGameScreenView : ScreenPhysical 
    {
        
        private OnBoardingScreenLayout _layout;

        /// <summary>
        /// The tutorial panel now shown, or null when none is; both the activate path and the
        /// complete path read and clear it.
        /// </summary>
        private GameObject _currentActiveObj;
        private TutorialGameManager _tutorialRunner;
        
        public OnBoardingGameScreenView(TutorialGameManager tutorialRunner,Scope scope) : base(scope)
        {
            _tutorialRunner = tutorialRunner;                           
        }
        

        protected override object PrefabKey => Generated._Assets._Menus.Game.OnBoardingGameScreen;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            _layout = new OnBoardingScreenLayout(GameObject);
            GameObject.SetActive(true);

            // The continue and hit buttons of the pausing states advance the tutorial through
            // completeState.
            _layout.OBState01ContinueButton.onClick.AddListener(completeState);
            _layout.OBState02LeftHitButton.onClick.AddListener(completeState);
            _layout.OBState03RightHitButton.onClick.AddListener(completeState);
            _layout.OBState03bContinueButton.onClick.AddListener(completeState);
            _layout.OBState04ContinueButton.onClick.AddListener(completeState);
            _layout.OBState05LeftHitButton.onClick.AddListener(completeState);
            _layout.OBState07ContinueButton.onClick.AddListener(completeState);
            // The rewards panel's button only hides its panel and does not call
            // CompleteOnBoardingStep.
            _layout.OBState09ContinueButton.onClick.AddListener(activeStateComplete);
        }
        
        public void ActivateScreenViewForState(OnBoardingStates currentState)
        {   
            // The panel of the earlier state is hidden first so it does not stay on screen under
            // the new one.
            if (_currentActiveObj != null)
            {
                _currentActiveObj.SetActive(false);
            }
            
            _currentActiveObj = null;
            // The root object is activated even for a state with no panel; in that case nothing
            // inside it is shown.
            GameObject.SetActive(true);
            switch (currentState)
            {
                case OnBoardingStates.Loading:
                    _currentActiveObj = _layout.OBState00Obj;
                    break;
                case OnBoardingStates.GameIntro:
                    // The loading panel is hidden directly here, not only through
                    // _currentActiveObj, so it also goes away when it was not the tracked panel.
                    _layout.OBState00Obj.SetActive(false);
                    _currentActiveObj = _layout.OBState01Obj;
                    break;
                case OnBoardingStates.First_Ball_Pause:
                    _currentActiveObj = _layout.OBState02Obj;
                    break;
                case OnBoardingStates.Second_Ball_Pause:
                    _currentActiveObj = _layout.OBState03Obj;
                    break;
                case OnBoardingStates.Player_In_Control_Pause:
                    _currentActiveObj = _layout.OBState03bObj;
                    break;
                case OnBoardingStates.End_Of_Over_1_Results:
                    _currentActiveObj = _layout.OBState04Obj;
                    break;
                case OnBoardingStates.Wicket_Ball_Pause:
                    _currentActiveObj = _layout.OBState05Obj;
                    break;
                case OnBoardingStates.End_Of_Over_2_Results:
                    _currentActiveObj = _layout.OBState07Obj;
                    break;
                case OnBoardingStates.Victory_UI:
                    _currentActiveObj = _layout.OBState08Obj;
                    break;
                case OnBoardingStates.Game_Rewards_UI:
                    _currentActiveObj = _layout.OBState09Obj;
                    break;
                
                
            
            }
            // States not listed above leave _currentActiveObj null and show nothing.
            if (_currentActiveObj == null)
            {
                return;
            }
            _currentActiveObj.SetActive(true);
        }

        private void completeState()
        {
            // The panel is closed before the step completes, so if it has to be recovered, it is
            // looked up from the saved state as it was before CompleteOnBoardingStep runs.
            activeStateComplete();
            _tutorialRunner.CompleteOnBoardingStep();
        }

        private void activeStateComplete()
        {
            // The state comes from the saved player data, not from the last state passed to
            // ActivateScreenViewForState.
            var currentState = Globals.PlayerData.GetDataModel<OnBoardingDataModel>().CurrentOnBoardingState;
            
            // When nothing is tracked, the panel is chosen with the same mapping as
            // ActivateScreenViewForState, so a button press still hides the right panel.
            if (_currentActiveObj == null)
            {
                switch (currentState)
                {
                    case OnBoardingStates.Loading:
                        _currentActiveObj = _layout.OBState00Obj;
                        break;
                    case OnBoardingStates.GameIntro:
                        _currentActiveObj = _layout.OBState01Obj;
                        break;
                    case OnBoardingStates.First_Ball_Pause:
                        _currentActiveObj = _layout.OBState02Obj;
                        break;
                    case OnBoardingStates.Second_Ball_Pause:
                        _currentActiveObj = _layout.OBState03Obj;
                        break;
                    case OnBoardingStates.Player_In_Control_Pause:
                        _currentActiveObj = _layout.OBState03bObj;
                        break;
                    case OnBoardingStates.End_Of_Over_1_Results:
                        _currentActiveObj = _layout.OBState04Obj;
                        break;
                    case OnBoardingStates.Wicket_Ball_Pause:
                        _currentActiveObj = _layout.OBState05Obj;
                        break;
                    case OnBoardingStates.End_Of_Over_2_Results:
                        _currentActiveObj = _layout.OBState07Obj;
                        break;
                    case OnBoardingStates.Victory_UI:
                        _currentActiveObj = _layout.OBState08Obj;
                        break;
                    case OnBoardingStates.Game_Rewards_UI:
                        _currentActiveObj = _layout.OBState09Obj;
                        break;
                }
            }
            // The button sound plays only for the listed states. The three ball pause states,
            // whose panels are closed by the hit buttons, play no sound here.
            switch (currentState)
            {
                case OnBoardingStates.GameIntro:
                case OnBoardingStates.Player_In_Control_Pause:
                case OnBoardingStates.End_Of_Over_1_Results:
                case OnBoardingStates.End_Of_Over_2_Results:
                case OnBoardingStates.Victory_UI:
                case OnBoardingStates.Game_Rewards_UI:
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(Assets.Audio.button, Scope);
                    break;
            }
            
            
            // The null-conditional keeps this log line from throwing when no panel was found.
            Log.Info("Close state obj "+_currentActiveObj?.gameObject.name);

            // With no panel tracked or recoverable, nothing is hidden.
            if (_currentActiveObj == null)
            {
                return;
            }
            _currentActiveObj.SetActive(false);
            _currentActiveObj = null;
        }
        
        

    }
}
