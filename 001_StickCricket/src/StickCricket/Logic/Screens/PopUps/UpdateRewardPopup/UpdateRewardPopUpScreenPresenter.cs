/*
 * Pop-up that grants the goodwill gacha. SetUI drops earlier Dismissed listeners and rewires the
 * go handler. Pressing go gives the goodwill rewards and sets GoodwillBagAwarded. It then fills
 * the rewards screen model with MainMenu as the origin, dismisses, and moves to the GachaReward
 * screen. Back is disabled while it is shown.
 */
using Tech.General;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.FrontEnd;

namespace StickCricket.Logic.Screens.PopUps.UpdateRewardPopup
{
    public class UpdateRewardPopUpScreenPresenter : PopUpScreenPresenter
    {
        private readonly IUpdateRewardPopUpScreenView UpdateRewardPopUpView;

        public UpdateRewardPopUpScreenPresenter(IUpdateRewardPopUpScreenView view) : base(view)
        {
            UpdateRewardPopUpView = view;

            // The view's event forwards through the private event, so SetUI can replace the
            // handler without resubscribing to the view.
            UpdateRewardPopUpView.GoPressed += () => _goPressed?.Invoke();
        }

        public override PopUpScreenType Type => PopUpScreenType.UpdateRewards;

        private event System.Action _goPressed;

        public override bool IsBackEnabled
        {
            get
            {
                return false;
            }
        }

        public void SetUI(string title, string message)
        {
            resetDismissedEvent();
            // Clearing before adding keeps repeated SetUI calls from granting the reward more than
            // once per press.
            _goPressed = null;
            _goPressed += onUpdateRewardAccepted;

            UpdateRewardPopUpView.SetUI();
        }

        private void onUpdateRewardAccepted()
        {
            GachaData gacha = GachaFactory.GetGoodwillGacha();
            GachaRewards.GiveRewards(gacha.Rewards, gacha.Box.BoxType, false);
            Globals.PlayerData.GetDataModel<PlayerDataModel>().GoodwillBagAwarded = true;

            GachaRewardsScreenModel rewardsModel = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>();
            rewardsModel.GachaOpening = gacha;
            rewardsModel.FromScreen = FrontEndScreenType.MainMenu;

            // Dismissed before the transition so the PopUps resume handler runs while the starting
            // screen is still active.
            DismissPopUp();
            Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.GachaReward);
        }
    }
}
