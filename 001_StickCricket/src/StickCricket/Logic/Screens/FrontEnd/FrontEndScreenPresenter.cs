/*
 * Base presenter for front-end screens. On the first frame of each transition on, it shows or
 * hides the section's bottom navigation and top consumables bars according to the screen's
 * ShowBottomNavigationBar and ShowTopConsumablesBar values.
 */
using PriveZa.Screens.Presenter;

using StickCricket.Logic.Sections;

using PriveZa.Screens.Models;

namespace StickCricket.Logic.Screens.FrontEnd
{
	public abstract class FrontEndScreenPresenter<TView, TModel> : GarteNoScreenPresenter<TView, TModel, FrontEndSection>
	    where TView : IScreenView where TModel : IScreenModel
	{

		public FrontEndScreenPresenter(TView view, FrontEndSection section, string name = "FrontEndScreenPresenter") : base(view, section, name)
		{
			
		}

		public override void TransitionOn(float transitionProgress, bool isFirstFrame, bool isLastFrame)
		{
			base.TransitionOn(transitionProgress, isFirstFrame, isLastFrame);

		    // The bars are set once per transition rather than on every frame of it.
		    if (!isFirstFrame) return;

		    Section.SetBottomNavigationBarActive(ShowBottomNavigationBar);
		    Section.SetTopConsumablesBarActive(ShowTopConsumablesBar);
		}
	}
}
