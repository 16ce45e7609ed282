/*
 * Builds matching view and presenter pairs for pop-up screens, keyed by PopUpScreenType or by its
 * integer value. The int overloads satisfy IScreenFactory by casting the id straight to the enum
 * and delegating, so any integer is accepted and values without a case fall to the default branch.
 * CreatePresenter first builds the view through CreateView, then hands it to the presenter
 * constructor, cast to the interface that presenter expects. The two switches must stay in step: a
 * type added to only one of them throws, and a view lacking the presenter's interface fails its
 * cast at run time.
 */
using System;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.FlagPopUp;
using StickCricket.Logic.Screens.PopUps.GachaPopUp;
using StickCricket.Logic.Screens.PopUps.GoPopUp;
using StickCricket.Logic.Screens.PopUps.OKPopUp;
using StickCricket.Logic.Screens.PopUps.StorePopUp;
using StickCricket.Logic.Screens.PopUps.UpdateRewardPopup;
using StickCricket.Logic.Screens.PopUps.YesNoPopUp;
using StickCricket.View.Screens.PopUps.FlagPopUp;
using StickCricket.View.Screens.PopUps.GachaPopUp;
using StickCricket.View.Screens.PopUps.GoPopUp;
using StickCricket.View.Screens.PopUps.OKPopUp;
using StickCricket.View.Screens.PopUps.StorePopUp;
using StickCricket.View.Screens.PopUps.UpdateRewardsPopUp;
using StickCricket.View.Screens.PopUps.YesNoPopUp;
using PriveZa.Screens.Controller;

namespace StickCricket.View.Screens.PopUps
{
    public class PopUpFactory : IScreenFactory
    {
        public IScreenPresenter CreatePresenter(int screenID)
        {
            // No range check happens here; for example an id of -1 becomes an enum value with no
            // case and ends in NotImplementedException.
            var screenType = (PopUpScreenType)screenID;
            return CreatePresenter(screenType);
        }

        public IScreenPresenter CreatePresenter(PopUpScreenType screenType)
        {
            // The view is created before the switch, so an unknown type throws from CreateView
            // with the "Screen View" message. The presenter default below is reached only when a
            // view case exists without a presenter case.
            var view = CreateView(screenType);
            switch (screenType)
            {
                case PopUpScreenType.OK:
                    // Each cast here is checked at run time; a view from CreateView that does not
                    // implement the named interface raises InvalidCastException instead of
                    // returning a presenter.
                    return new OkPopUpPresenter((IOKPopUpScreenView)view);
                case PopUpScreenType.YesNo:
                    return new YesNoPopUpPresenter((IYesNoPopUpScreenView)view);
                case PopUpScreenType.Go:
                    return new GoPopUpScreenPresenter((IGoPopUpScreenView)view);
                case PopUpScreenType.Flag:
                    return new FlagPopUpScreenPresenter((IFlagPopUpScreenView)view);
                case PopUpScreenType.Gacha:
                    return new GachaPopUpPresenter((IGachaPopUpView)view);
                case PopUpScreenType.StoreGacha:
                    return new GachaStorePopUpScreenPresenter((IGachaStorePopUpScreenView)view);
                case PopUpScreenType.StoreSoftCurrency:
                    return new SoftCurrencyStorePopUpScreenPresenter((ISoftCurrencyStorePopUpScreenView)view);
                case PopUpScreenType.OnBoarding:
                    // This presenter and its view interface come from the front-end on-boarding
                    // namespace rather than the pop-up namespaces, yet they are still created as a
                    // pop-up.
                    return new Logic.Screens.FrontEnd.OnBoarding.OnBoardingPopUpPresenter((Logic.Screens.FrontEnd.OnBoarding.IOnBoardingPopUpView)view);

                case PopUpScreenType.FreeBag:
                    return new FreeBagPopUpPresenter((IFreeBagPopUpView)view);

                case PopUpScreenType.RunsBag:
                    return new RunsBagPopUpPresenter((IRunBagPopUpView)view);

                case PopUpScreenType.UpdateRewards:
                    return new UpdateRewardPopUpScreenPresenter((IUpdateRewardPopUpScreenView)view);
                default:
                    throw new NotImplementedException("Screen Presenter not implemented for type: " + screenType);
            }
        }

        public PriveZa.Screens.Presenter.IScreenView CreateView(int screenID)
        {
            var screenType = (PopUpScreenType)screenID;
            return CreateView(screenType);
        }

        /// <summary>
        /// Returns a fresh, unloaded view on every call; nothing is cached, so two requests for the
        /// same type give two separate views.
        /// </summary>
        public IPopUpScreenView CreateView(PopUpScreenType screenType)
        {
            switch (screenType)
            {
                case PopUpScreenType.OK:
                    return new OkPopUpScreenView();
                case PopUpScreenType.YesNo:
                    return new YesNoPopUpScreenView();
                case PopUpScreenType.Go:
                    return new GoPopUpScreenView();
                case PopUpScreenType.Flag:
                    return new FlagPopUpScreenView();
                case PopUpScreenType.Gacha:
                    return new GachaPopUpView();
                case PopUpScreenType.StoreGacha:
                    return new GachaStorePopUpScreenView();
                case PopUpScreenType.StoreSoftCurrency:
                    return new SoftCurrencyStorePopUpScreenView();
                case PopUpScreenType.OnBoarding:
                    // The on-boarding pop-up uses a menu screen view class from the on-boarding
                    // screens namespace, which has to be assignable to IPopUpScreenView for this
                    // return to compile.
                    return new Screens.OnBoarding.OnBoardingMenuScreenView();
                case PopUpScreenType.FreeBag:
                    return new FreeBagPopUpView();
                
                case PopUpScreenType.RunsBag:
                    return new RunsBagPopUpView();
                
                case PopUpScreenType.UpdateRewards:
                    return new UpdateRewardsPopUpScreenView();
                default:
                    throw new NotImplementedException("Screen View not implemented for type: " + screenType);
            }
        }
    }
}
