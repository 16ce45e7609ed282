/*
 * Steps through the gacha reward cards one tap at a time, then returns to the screen stored in the
 * model's FromScreen once all have been shown.
 */
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Sections;

using PriveZa.Screens.Presenter;


using Tech.Flow;

using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.Logic.Screens.FrontEnd.Gacha
{
	public class GachaRewardsScreenPresenter : FrontEndScreenPresenter<IGachaRewardScreenView, GachaRewardsScreenModel>
	{
		public override int		ScreenID 		 => (int)FrontEndScreenType.GachaReward;

		public override bool	IsBackEnabled { get { return false; } }
		
		private int _currentRewardIndex;	

		private bool _hasStartedAnimation;

		public GachaRewardsScreenPresenter(IScreenView view, FrontEndSection section) : 
		    base((IGachaRewardScreenView)view, section, "GachaRewardsScreenPresenter")
		{
		
		}

		protected override void PostLoad()
		{
			base.PostLoad();

			// Subscribed in PostLoad, once per load.
			View.NextCardButtonPressed					+= nextButtonPressed;
		}

		protected override void EnteredScreen()
		{
			base.EnteredScreen();
			
			// Reset on each entry so the sequence restarts from the first tap.
			_currentRewardIndex = 0;

			_hasStartedAnimation = false;


		}

		private void nextButtonPressed()
		{

            // With NumberOfRewards 3: tap 1 plays FirstTap and sets the index to 1, taps 2 and 3
            // show cards 1 and 2, and tap 4 (index 3) resets the animation and leaves. With zero
            // rewards, the first tap leaves at once.
            if (_currentRewardIndex < View.NumberOfRewards)
			{
				if (_currentRewardIndex == 0 && !_hasStartedAnimation)
				{
					_hasStartedAnimation = true;
					_currentRewardIndex++;
					View.FirstTap();
				}
				else
				{
					View.NextCard(_currentRewardIndex);
					_currentRewardIndex++;
				}
			}
			else
			{
				View.ResetAnimation();
				
				Section.TransitionToScreen(Model.FromScreen);
			}
		}
	}
}
