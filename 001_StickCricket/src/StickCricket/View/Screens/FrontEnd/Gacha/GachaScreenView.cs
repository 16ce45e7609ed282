/*
 * Drives the front end gacha area: four box slots, a daily free box and a runs-based box.
 * GachaScreenView creates one GachaSlotsScreenView per slot in its constructor. PostLoad binds
 * each slot view to its layout, wires buttons and manager events, and then sets _isReady so that
 * Update begins refreshing the unlock countdowns and the free box timer. Each slot view redraws
 * one of four state panels whenever its slot's StateChanged fires, and sends button presses to the
 * gacha popup or to opening the box. GachaSpineView plays land, open and tap animations on one
 * Spine track and loops open_idle after open or tap finishes.
 */
using System;
using System.Collections;
using Spine;
using Spine.Unity;
using StickCricket.Logic.Core;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.GachaPopUp;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using UnityEngine;
using UnityEngine.Events;
using StickCricket.View.Utility;
using TMPro;
using UnityEngine.UI;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Data;
using StickCricket.View.Screens.Inventory;
using StickCricket.Logic.Screens.FrontEnd.Gacha;

namespace StickCricket.View.Screens.FrontEnd.Gacha
{
    internal class GachaScreenView : Tech.Flow.Service
    {
        private GachaLayout _layout;

        private bool _isReady;

        /// <summary>
        /// Fixed at four entries; PostLoad loops over _layout.Slots.Length, so the layout must not
        /// have more than four slots.
        /// </summary>
        GachaSlotsScreenView[] _gachaSlotsScreenViews
            = new GachaSlotsScreenView[4];


        public GachaScreenView() : base("Service")
        {
            for (int i = 0; i < _gachaSlotsScreenViews.Length; i++)
            {
                // Slot views are created as dependants in the constructor, but nothing is drawn
                // until PostLoad hands each one its slot GameObject.
                _gachaSlotsScreenViews[i] = AddDependant<GachaSlotsScreenView>(new GachaSlotsScreenView(i));
            }
        }

        #region Life Cycle

        public void PostLoad(GameObject parent)
        {
            _layout = parent.GetComponent<GachaLayout>();

            for (int i = 0; i < _layout.Slots.Length; i++)
            {
                _gachaSlotsScreenViews[i].PostLoad(_layout.Slots[i]);
            }

            _layout.DailyFreeCollectButton.onClick.AddListener(onCollectFreeGacha);
            Globals.GachasManager.FreeGachaManager.NextFreeGachaReady += onReadyToCollectFreeGacha;

            // The panels are set from the current state once here; later changes come from
            // NextFreeGachaReady and onCollectFreeGacha.
            bool canOpen = Globals.GachasManager.FreeGachaManager.CanCollect;

            _layout.DailyFreeReadyPanel.SetActive(canOpen);
            _layout.DailyFreeWaitingPanel.SetActive(!canOpen);

            Globals.GachasManager.RunsGachaManager.RunsChanged += onRunsChanged;
            _layout.CollectRunsButton.onClick.AddListener(onCollectRunsGacha);
            _layout.InactiveFreeButton.onClick.AddListener(openFreeGachaPopUp);

            // Draws the runs bar once so that it is correct before any RunsChanged event arrives.
            onRunsChanged();

            // Until this is set, Update skips all refreshing, because _layout and the slot layouts
            // are not yet bound.
            _isReady = true;

        }
        public override void Update()
        {
            base.Update();

            if (_isReady)
            {
                // Slot views are refreshed only while the slot manager reports unlocking, and each
                // view also checks its own state before redrawing.
                if (Globals.GachasManager.GachaSlotManager.IsUnlocking)
                {
                    foreach (GachaSlotsScreenView view in _gachaSlotsScreenViews)
                    {
                        view.Update();
                    }
                }


                // The countdown text is written only while the free box is waiting; once it is
                // ready, the ready panel is shown instead.
                if (!Globals.GachasManager.FreeGachaManager.CanCollect)
                {
                    _layout.DailyFreeCountdownText.text = Globals.GachasManager.FreeGachaManager.GetTimeLeftString();
                }
            }
        }

        #endregion

        private void onReadyToCollectFreeGacha()
        {
            if (_layout != null)
            {
                _layout.DailyFreeReadyPanel.SetActive(true);
                _layout.DailyFreeWaitingPanel.SetActive(false);
            }
        }

        /// <summary>
        /// The panels are flipped right away after asking the manager to open the box, without
        /// waiting for any event.
        /// </summary>
        private void onCollectFreeGacha()
        {
            Globals.GachasManager.FreeGachaManager.Open();

            _layout.DailyFreeReadyPanel.SetActive(false);
            _layout.DailyFreeWaitingPanel.SetActive(true);
        }

        /// <summary>
        /// With enough runs the box is collected; otherwise the runs popup is shown.
        /// </summary>
        private void onCollectRunsGacha()
        {
            if (Globals.GachasManager.RunsGachaManager.CanCollect)
            {
                Globals.GachasManager.RunsGachaManager.CollectBox();
            }
            else
            {
                openRunsGachaPopUp();
            }
        }

        /// <summary>
        /// Example: a tally of 30 and a cost of 100 gives a fill of 0.3 and "30 / 100". A tally of
        /// 120 gives a full bar and "COLLECT". The float casts keep the fraction from being
        /// truncated to 0.
        /// </summary>
        private void onRunsChanged()
        {
            if (_layout != null)
            {
                int currentTally = Globals.GachasManager.RunsGachaManager.CurrentRunsTally;
                int collectCost = Globals.GachasManager.RunsGachaManager.CollectCost;

                if (currentTally >= collectCost)
                {
                    _layout.RunsFillBarImage.fillAmount = 1;
                    _layout.RunsText.text = "COLLECT";
                    _layout.RunsReadyPanel.SetActive(true);
                }
                else
                {
                    _layout.RunsFillBarImage.fillAmount = (float)currentTally / (float)collectCost;
                    _layout.RunsText.text = currentTally + " / " + collectCost;
                    _layout.RunsReadyPanel.SetActive(false);
                }
            }
        }

        /// <summary>
        /// index must be a valid position in SlotDropAnimation.
        /// </summary>
        public void PlayGachaSlotAnimation(int index)
        {
            _layout.SlotDropAnimation[index].BeginAnimation();
        }

        private void openFreeGachaPopUp()
        {
            var freeBagPopUpPresenter = (FreeBagPopUpPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.FreeBag);

            freeBagPopUpPresenter.SetUp();
            Globals.PopUps.Show(PopUpScreenType.FreeBag);

        }

        private void openRunsGachaPopUp()
        {
            var runsBagPopUpPresenter = (RunsBagPopUpPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.RunsBag);

            runsBagPopUpPresenter.SetUp();
            Globals.PopUps.Show(PopUpScreenType.RunsBag);

        }


        /// <summary>
        /// Treats the highest match score as the runs just added and rewinds the tally by that
        /// amount to find the start. Example: tally 80, score 30 and cost 100 animate from 50 to
        /// 80. Nothing runs if no runs were added or the starting point already reached the cost.
        /// </summary>
        public void DoRunsAnimation()
        {
            int runsToAdd = Globals.PlayerData.GetDataModel<GameScreenModel>().StatsTrackingData.HighestMatchScore;
            int overAmount = Globals.GachasManager.RunsGachaManager.CollectCost;
            int startingRuns = Globals.GachasManager.RunsGachaManager.CurrentRunsTally - runsToAdd;

            if (runsToAdd > 0 && startingRuns < overAmount)
            {
                NewCoroutine(() => runsAnimation(startingRuns, startingRuns + runsToAdd, overAmount), true, "Coroutine");
            }

        }

        /// <summary>
        /// Counts the bar and text from startingAmount to endAmount over 2 seconds, once per frame.
        /// Mathf.Lerp clamps its factor to 1, so the frame that passes the duration shows
        /// endAmount. Once the value reaches overAmount, the display switches to the full bar and
        /// "COLLECT".
        /// </summary>
        private IEnumerator runsAnimation(int startingAmount, int endAmount, int overAmount)
        {

            float durataion = 2;
            float timer = 0;

            while (timer < durataion)
            {
                timer += Time.deltaTime;

                var currentAmount = Mathf.Lerp(startingAmount, endAmount, timer / durataion);

                if (currentAmount < overAmount)
                {
                    // F0 shows the interpolated float as a whole number; the fill uses float
                    // division because currentAmount is a float.
                    _layout.RunsText.text = currentAmount.ToString("F0") + " / " + overAmount;
                    _layout.RunsFillBarImage.fillAmount = currentAmount / overAmount;
                }
                else
                {
                    _layout.RunsText.text = "COLLECT";
                    _layout.RunsFillBarImage.fillAmount = 1;
                }

                yield return null;
            }

        }

    }

    internal class GachaSlotsScreenView : Tech.Flow.Transient
    {
        private GachaSlotLayout _layout;

        /// <summary>
        /// A reference to the slot's data taken once in the constructor; SlotState and CurrentGacha
        /// are read from it at every redraw.
        /// </summary>
        private readonly GachaSlotData Data;
        private readonly int           Index;

        private readonly MainMenuScreenModel MainMenuModel;

        private bool _ready;

        /// <summary>
        /// Subscribes to the slot's StateChanged here and unsubscribes when this view is deleted,
        /// so the slot does not keep calling a removed view.
        /// </summary>
        public GachaSlotsScreenView(int index) : base("Transient")
        {
            Index = index;
            Data = Globals.GachasManager.GachaSlotManager.Slots[index].SlotData;

            Globals.GachasManager.GachaSlotManager.Slots[Index].StateChanged += setupState;

            Deleted += (t) =>
            {
                Globals.GachasManager.GachaSlotManager.Slots[Index].StateChanged -= setupState;
            };

            MainMenuModel = Globals.PlayerData.GetDataModel<MainMenuScreenModel>();
        }

        #region Life Cycle

        public void PostLoad(GameObject parent)
        {
            _layout = parent.GetComponent<GachaSlotLayout>();

            // Draws the current state once, because state changes that happened before the layout
            // existed were ignored.
            setupState();

            _layout.StartUnlockingButton.onClick.AddListener(buttonClicked);
            // Starting an unlock and fast tracking both open the same gacha popup for this slot.
            _layout.FastTrackBoxButton.onClick.AddListener(buttonClicked);
            _layout.OpenBoxButton.onClick.AddListener(onOpen);

            _ready = true;
        }

        private void setupState()
        {
            // StateChanged is subscribed in the constructor, so it can fire before PostLoad has
            // supplied a layout; those calls are skipped.
            if (_layout == null)
            {
                return;
            }

            resetPanels();

            switch (Data.SlotState)
            {
                case GachaSlotState.BoxReadyToOpen:
                    setupBoxReadyToOpenState();
                    break;
                case GachaSlotState.Empty:
                    setupEmptyState();
                    break;
                case GachaSlotState.HasBoxNotUnlocking:
                    setupHasBoxNotUnlockingState();
                    break;
                case GachaSlotState.UnlockingGacha:
                    setupUnlockingState();
                    break;
                default:
                    // Any slot state without a panel here throws NotImplementedException.
                    throw new NotImplementedException($"Slot state not implemented : {Data.SlotState}");
            }

        }

        /// <summary>
        /// Only the unlocking state shows a countdown; it also needs _ready, which PostLoad sets
        /// after the layout is bound.
        /// </summary>
        public void Update()
        {
            if (Data.SlotState == GachaSlotState.UnlockingGacha && _ready)
            {
                string fullString = Globals.GachasManager.GachaSlotManager.Slots[Index].GetTimeUntilOpened().ToString();

                // Only the text before the first dot is shown.
                string[] strings = fullString.Split('.');

                _layout.BoxUnlockingCountDownText.text = strings[0];

                int fastTrackCost = Globals.GachasManager.GachaSlotManager.Slots[Index].GetFastTrackCost();

                _layout.BoxUnlockingFastUnlockText.text = fastTrackCost.ToString();
                _layout.BoxUnlockingFastUnlockTextShadow.text = fastTrackCost.ToString();

                // The fast track cost turns red when it is more than the player's hard currency.
                bool canAfford = fastTrackCost <= Globals.ConsumablesManager.GetConsumableAmount(Logic.Consumables.ConsumableType.HardCurrency);

                _layout.BoxUnlockingFastUnlockText.color = canAfford ? Color.white : Color.red;
            }
        }

        #endregion

        private void setupHasBoxNotUnlockingState()
        {
            _layout.HasBoxNotUnlockingState.gameObject.SetActive(true);

            _layout.HasBoxNotUnlockingNameText.text = Data.CurrentGacha.Box.BoxName.ToString();
            _layout.HasBoxNotUnlockingStadiumText.text = "Stadium " + Data.CurrentGacha.Box.Level.ToString();
            // The box sprite is looked up in the main menu model by the sprite asset key from the
            // box's meta data; the two other box states use the same lookup.
            _layout.HasBoxNotUnlockingBoxImage.sprite
                = MainMenuModel.BoxSprites[GameGlobals.MetaData.BoxesData[Data.CurrentGacha.BoxId].GameData.SpriteAsset];
        }

        private void setupEmptyState()
        {
            _layout.EmptyState.SetActive(true);
        }

        private void setupBoxReadyToOpenState()
        {
            _layout.UnlockedState.SetActive(true);

            _layout.BoxUnlockedNameText.text = Data.CurrentGacha.Box.BoxName.ToString();
            _layout.BoxUnlockedStadiumText.text = "Stadium " + Data.CurrentGacha.Box.Level.ToString();
            _layout.BoxUnlockedBoxImage.sprite
                = MainMenuModel.BoxSprites[GameGlobals.MetaData.BoxesData[Data.CurrentGacha.BoxId].GameData.SpriteAsset];
        }

        private void setupUnlockingState()
        {
            _layout.UnlockingState.SetActive(true);

            _layout.BoxUnlockingNameText.text = Data.CurrentGacha.Box.BoxName.ToString();
            _layout.BoxUnlockingStadiumText.text = "Stadium " + Data.CurrentGacha.Box.Level.ToString();
            _layout.BoxUnlockingBoxImage.sprite
                = MainMenuModel.BoxSprites[GameGlobals.MetaData.BoxesData[Data.CurrentGacha.BoxId].GameData.SpriteAsset];
        }

        /// <summary>
        /// All four panels are hidden before setupState enables exactly one, so a state change
        /// never leaves two panels visible.
        /// </summary>
        private void resetPanels()
        {
            _layout.UnlockedState.gameObject.SetActive(false);
            _layout.EmptyState.gameObject.SetActive(false);
            _layout.HasBoxNotUnlockingState.gameObject.SetActive(false);
            _layout.UnlockingState.gameObject.SetActive(false);
        }

        private void buttonClicked()
        {
            var gachaPopUpPresenter = (GachaPopUpPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.Gacha);

            // The popup is told which slot it serves before it is shown.
            gachaPopUpPresenter.SetupPopUp(Index);

            Globals.PopUps.Show(PopUpScreenType.Gacha);
        }

        private void onOpen()
        {
            Globals.GachasManager.GachaSlotManager.OpenGacha(Index);
        }
    }

    /// <summary>
    /// Every call sets track 0, so each new animation replaces the one playing.
    /// </summary>
    internal class GachaSpineView
    {
        private Spine.AnimationState _spineAnimationState;
        private SkeletonGraphic SkeletonGraphic;

        public GachaSpineView(SkeletonGraphic skeleGrpahic)
        {
            SkeletonGraphic = skeleGrpahic;
            _spineAnimationState = skeleGrpahic.AnimationState;
            // Event is hooked to a handler with an empty body; Complete drives the follow-up idle
            // loop.
            _spineAnimationState.Event += onEvent;
            _spineAnimationState.Complete += onComplete;
        }

        public void Reset()
        {
            _spineAnimationState.SetAnimation(0, "land_idle", false);
        }

        public void Land()
        {
            _spineAnimationState.SetAnimation(0, "land", false);
        }

        public void StartOpenAni()
        {
            _spineAnimationState.SetAnimation(0, "open", false);
        }

        private void onEvent(TrackEntry trackE, Spine.Event e)
        {
        }

        public void OnTap()
        {
            _spineAnimationState.SetAnimation(0, "tap", false);
        }

        /// <summary>
        /// Only open and tap are followed by the looping open_idle; land and land_idle are left to
        /// finish with no follow-up.
        /// </summary>
        private void onComplete(TrackEntry trackE)
        {
            if (trackE.Animation.Name == "open" || trackE.Animation.Name == "tap")
            {
                _spineAnimationState.SetAnimation(0, "open_idle", true);
            }
        }

        public void SetSkin(string skin)
        {
            SkeletonGraphic.SetSkin(skin);
        }



    }
}
