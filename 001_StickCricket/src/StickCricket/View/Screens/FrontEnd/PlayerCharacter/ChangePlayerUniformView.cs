/*
 * Builds the uniform picker. It makes one swatch for each uniform in the loaded collection, sorts
 * the swatches into four tier containers, and shows on each swatch whether the player owns it and
 * whether its tier can be reached. Each locked tier also shows how many trophies it still needs.
 * LoadAsync fetches the collection and PostInstantiate creates and configures the swatches, so
 * both must run before EnterUniformScreen or a purchase. A swatch click comes back either through
 * OnUniformItemPressed, which picks the purchase target, or through OnEquipButtonPressed, which
 * equips and saves. OnBuyButtonPressed spends hard currency on the previewed uniform, or offers
 * the Shop when cash is short, then refreshes the tier overlays and every swatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Data;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.GoPopUp;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Utility.Analytics;
using StickCricket.View.Utility;
using Tech.Flow;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using C = StickCricket.Logic.Core.Globals;
using G = StickCricket.View.Core.GameGlobals;

namespace StickCricket.View.Screens.FrontEnd.PlayerCharacter
{
    /// <summary>
    /// Owns the swatch array and the tier lock overlays, and raises events so a presenter can react
    /// to previews, purchases and equips.
    /// </summary>
    public class ChangePlayerUniformScreenView : StickCricketPhysical
    {
        /// <summary>
        /// Kept separate from the view's own Scope, which holds the loaded collection and the
        /// swatches; here it is used only to play button sounds.
        /// </summary>
        private readonly Scope SectionScope;
        /// <summary>
        /// Used only by the not-enough-cash popup, to move to the Shop screen.
        /// </summary>
        private readonly Logic.Sections.Section FrontEndSection;
        
        private UniformsListLayout _layout;

        private UniformDataCollectionObject _uniformCollectionObj;

        /// <summary>
        /// Parallel to GetAllUniforms(): index i here is the swatch for index i of the collection.
        /// The loops in setupUniformScreenView, EnterUniformScreen and OnBuyButtonPressed rely on
        /// this.
        /// </summary>
        private UniformSelectItem[] allUniformItemViews;

        /// <summary>
        /// The uniform the buy button acts on. EnterUniformScreen sets it to the equipped uniform,
        /// and a click on a locked swatch replaces it. OnBuyButtonPressed reads it without a null
        /// check, so one of these must have run first.
        /// </summary>
        private UniformPresentationData _previewedUniformData;

        private const string NotEnoughCoinsPopUpTitle = "Not Enough Cash!";
        private const string NotEnoughCoinsPopUpMessage = "You don't have enough cash!\n\nGo to Shop?";

        public event Action<UniformPresentationData> PreviewUniformItem;
        public event Action<UniformPresentationData> BuyButtonPressed;
        public event Action<UniformPresentationData> EquipButtonPressed;

        protected override object PrefabKey => Generated._Assets._Menus.PlayerCustomisation.UniformsList;

        public ChangePlayerUniformScreenView(Scope scope, Scope sectionScope, Logic.Sections.Section frontEndSection, string name = "ChangePlayerUniformScreenView") : base(scope, name)
        {
            this.SectionScope = sectionScope;
            this.FrontEndSection = frontEndSection;
        }

        public override IEnumerator LoadAsync()
        {
            // The collection is loaded into the view's Scope and stored before the base load,
            // because PostInstantiate reads _uniformCollectionObj to build the swatches.
            var futureUniformCollectionData = AssetManager.LoadAsync<UniformDataCollectionObject>(Generated._Assets.PlayerCharacter.UniformDataCollection, Scope);
            yield return futureUniformCollectionData;

            _uniformCollectionObj = futureUniformCollectionData.Value;
            yield return base.LoadAsync();
        }

        /// <summary>
        /// Must follow LoadAsync, since instantiation builds the swatches from the loaded
        /// collection.
        /// </summary>
        public void InstantiateUniformScreen(GameObject parentObj)
        {
            Instantiate();
            SetParent(parentObj, false);
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            
            // The layout wraps the instantiated prefab and exposes the tier containers and
            // overlays, so it must exist before any swatch is placed.
            _layout = new UniformsListLayout(GameObject);

            // Swatches are created first because setupUniformScreenView configures each entry of
            // allUniformItemViews and would fail on empty slots.
            prepareUniformItems();
            setupUniformScreenView();           
        }

        void prepareUniformItems()
        {
            var allUniforms = _uniformCollectionObj.GetAllUniforms();
            allUniformItemViews = new UniformSelectItem[allUniforms.Length];

            for(int i = 0; i < allUniformItemViews.Length; i++)
            {
                // Each swatch is a clone of that uniform's own swatch prefab. The swatch's tier is
                // looked up in the meta data table by UniformID, not taken from the collection
                // entry.
                GameObject uniformItemObj = UnityEngine.Object.Instantiate(allUniforms[i].UniformSwatchObj);
                allUniformItemViews[i] = new UniformSelectItem(Scope, uniformItemObj);
                var uniform = Logic.Meta.MetaData.Instance.UniformData[(uint)allUniforms[i].UniformID];
                // A tier outside Tier_1 to Tier_4 matches no case, so that swatch gets no tier
                // container.
                switch (uniform.UniformTier)
                {
                    case UniformTiers.Tier_1:
                        allUniformItemViews[i].SetParent(_layout._tier1SwatchContainer, true);
                        break;
                    case UniformTiers.Tier_2:
                        allUniformItemViews[i].SetParent(_layout._tier2SwatchContainer, true);
                        break;
                    case UniformTiers.Tier_3:
                        allUniformItemViews[i].SetParent(_layout._tier3SwatchContainer, true);
                        break;
                    case UniformTiers.Tier_4:
                        allUniformItemViews[i].SetParent(_layout._tier4SwatchContainer, true);
                        break;
                }
                
                // Scale is reset after reparenting so that every swatch starts at unit scale
                // inside its container.
                allUniformItemViews[i].GameObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// First configuration of every swatch: ownership decides the lock badge and tier state
        /// decides availability. It also registers each swatch's click listener through
        /// SetupUniformItem, so it runs once, from PostInstantiate.
        /// </summary>
        void setupUniformScreenView()
        {
            var allUniforms = _uniformCollectionObj.GetAllUniforms();
            var uniformDataModel = C.PlayerData.GetDataModel<PlayerCustomisationDataModel>();
            int myTrophies = C.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
            UpdateUniformTiers();
            //setup screen
            for (int i = 0; i < allUniformItemViews.Length; i++)
            {
                var uniform = Logic.Meta.MetaData.Instance.UniformData[(uint)allUniforms[i].UniformID];
                bool isLocked = !uniformDataModel.DoesPlayerOwnUniform(allUniforms[i].UniformID);
                bool tierUnlocked = uniformDataModel.IsTierUnlocked((int)uniform.UniformTier);
                if (!tierUnlocked)
                {
                    if (myTrophies >= uniform.TrophyUnlock)
                    {
                        tierUnlocked = false;
                    }
                }
                // Passing this lets the swatch call back into OnUniformItemPressed or
                // OnEquipButtonPressed.
                allUniformItemViews[i].SetupUniformItem(allUniforms[i], this, isLocked, !tierUnlocked);
            }
        }

        /// <summary>
        /// Refreshes lock and availability on each entry using the current trophy count, then
        /// redraws the tier overlays.
        /// </summary>
        public void EnterUniformScreen()
        {
            var playerData = C.PlayerData.GetDataModel<PlayerDataModel>();
            var uniformDataModel = C.PlayerData.GetDataModel<PlayerCustomisationDataModel>();
            int myTrophies = C.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
            var allUniforms = _uniformCollectionObj.GetAllUniforms();
            for (int i = 0; i < allUniformItemViews.Length; i++)
            {
                var uniform = Logic.Meta.MetaData.Instance.UniformData[(uint)allUniforms[i].UniformID];
                bool isLocked = !uniformDataModel.DoesPlayerOwnUniform(allUniforms[i].UniformID);
                // Tier 1 uniforms never show the lock badge, whether owned or not.
                if (uniform.UniformTier == UniformTiers.Tier_1)
                {
                    isLocked = false;
                }
                bool tierUnlocked = uniformDataModel.IsTierUnlocked((int)uniform.UniformTier);
                // Here a tier counts as available if it is unlocked or if the trophy count reaches
                // this uniform's TrophyUnlock. For example, TrophyUnlock 50 with 60 trophies makes
                // a swatch available before its tier is unlocked.
                if (!tierUnlocked)
                {
                    if (myTrophies >= uniform.TrophyUnlock)
                    {
                        tierUnlocked = true;
                    }
                }
                allUniformItemViews[i].SetUniformStatus(isLocked, !tierUnlocked);

                // Makes the equipped uniform the purchase target, so a Buy press with no swatch
                // clicked acts on it.
                if(allUniforms[i].UniformID == playerData.CharacterData.UniformID)
                {
                    _previewedUniformData = allUniforms[i];
                }
            }
            UpdateUniformTiers();
        }

        /// <summary>
        /// Sets the overlays of tiers 2 to 4; tier 1 has none. Each tier shows one of three states:
        /// the trophy lock with the count still needed, the tier-only lock once trophies suffice
        /// but the tier is not unlocked, or neither once the tier is unlocked.
        /// </summary>
        private void UpdateUniformTiers()
        {
            var uniformDataModel = C.PlayerData.GetDataModel<PlayerCustomisationDataModel>();
            int myTrophies = C.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
                   
            // Slots 0 to 3 map to Tier_1 to Tier_4. Each slot ends up holding the TrophyUnlock of
            // the last uniform of that tier visited in the loop. A tier with no uniforms keeps 0,
            // so its trophy lock is always hidden.
            int[] trophyCountsForTiers = new int[4];
            foreach (var item in Logic.Meta.MetaData.Instance.UniformData)
            {

                switch (item.Value.UniformTier)
                {
                    case UniformTiers.Tier_1:
                        trophyCountsForTiers[0] = (int)item.Value.TrophyUnlock;
                        break;
                    case UniformTiers.Tier_2:
                        trophyCountsForTiers[1] = (int)item.Value.TrophyUnlock;
                        break;
                    case UniformTiers.Tier_3:
                        trophyCountsForTiers[2] = (int)item.Value.TrophyUnlock;
                        break;
                    case UniformTiers.Tier_4:
                        trophyCountsForTiers[3] = (int)item.Value.TrophyUnlock;
                        break;
                }
            }

            // Example: tier 2 needs 50 trophies and the player has 30, so the trophy lock shows
            // 20. With 60 trophies and the tier not unlocked, only the tier-only lock shows. Once
            // the tier is unlocked, both overlays are hidden. Tiers 3 and 4 repeat this with their
            // own overlays.
            if (trophyCountsForTiers[1] <= myTrophies || uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_2))
            {                        
                _layout._tier2TierTrophyLockedObj.SetActive(false);
                if (uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_2))
                {
                    _layout._tier2TierOnlyLockedObj.SetActive(false);
                }
                else
                {
                    _layout._tier2TierOnlyLockedObj.SetActive(true);
                }
            }
            else
            {
                _layout._tier2TierOnlyLockedObj.SetActive(false);
                _layout._tier2TierTrophyLockedObj.SetActive(true);
                // This branch runs only when the player has fewer trophies than needed, so the
                // shown count is at least 1.
                _layout._tier2LockedTrophyCountText.text = $"{trophyCountsForTiers[1] - myTrophies}";
            }


            if (trophyCountsForTiers[2] <= myTrophies || uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_3))
            {                                
                _layout._tier3TierTrophyLockedObj.SetActive(false);
                if (uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_3))
                {
                    _layout._tier3TierOnlyLockedObj.SetActive(false);
                }
                else
                {
                    _layout._tier3TierOnlyLockedObj.SetActive(true);
                }
            }
            else
            {
                _layout._tier3TierOnlyLockedObj.SetActive(false);
                _layout._tier3TierTrophyLockedObj.SetActive(true);
                _layout._tier3LockedTrophyCountText.text = $"{trophyCountsForTiers[2] - myTrophies}";
            }


            if (trophyCountsForTiers[3] <= myTrophies || uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_4))
            {      
                _layout._tier4TierTrophyLockedObj.SetActive(false);
                if (uniformDataModel.IsTierUnlocked((int)UniformTiers.Tier_4))
                {
                    _layout._tier4TierOnlyLockedObj.SetActive(false);
                }
                else
                {
                    _layout._tier4TierOnlyLockedObj.SetActive(true);
                }
            }
            else
            {
                _layout._tier4TierOnlyLockedObj.SetActive(false);
                _layout._tier4TierTrophyLockedObj.SetActive(true);
                _layout._tier4LockedTrophyCountText.text = $"{trophyCountsForTiers[3] - myTrophies}";
            }

        }

        /// <summary>
        /// Reached only from a locked or unavailable swatch. It makes that uniform the target of
        /// the next Buy press.
        /// </summary>
        public void OnUniformItemPressed(UniformPresentationData uniformData)
        {
            this._previewedUniformData = uniformData;
            PreviewUniformItem?.Invoke(uniformData);
        }

        /// <summary>
        /// Equips an owned uniform at once. It records the uniform on the character, logs it with
        /// its tier and price, and saves before raising EquipButtonPressed.
        /// </summary>
        public void OnEquipButtonPressed(UniformPresentationData uniformData)
        {
            G.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, SectionScope);
            var playerData = C.PlayerData.GetDataModel<PlayerDataModel>();
            playerData.CharacterData.UpdateUniform(uniformData.UniformID);
            var uniform = Logic.Meta.MetaData.Instance.UniformData[(uint)uniformData.UniformID];
            AnalyticsUtility.LogUniformEquipped((int)uniform.UniformTier, uniformData.UniformID, (int)uniform.CurrencyCost);
            C.PlayerData.Save();

            EquipButtonPressed?.Invoke(uniformData);
        }

        /// <summary>
        /// Buys _previewedUniformData with hard currency. When the balance is below CurrencyCost,
        /// for example 150 against a cost of 200, nothing is spent and the Go popup offers a trip
        /// to the Shop instead.
        /// </summary>
        public void OnBuyButtonPressed()
        {
            var uniform = Logic.Meta.MetaData.Instance.UniformData[(uint)_previewedUniformData.UniformID];

            if (C.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency) < uniform.CurrencyCost)
            {
                var popup = (GoPopUpScreenPresenter)C.PopUps.GetPopUp(PopUpScreenType.Go);
                popup.SetUI(NotEnoughCoinsPopUpTitle, NotEnoughCoinsPopUpMessage, () =>
                {
                    // The Shop model is switched with GotoHard before the transition, so the Shop
                    // opens on that view.
                    C.PlayerData.GetDataModel<ShopScreenModel>().GotoHard();
                    FrontEndSection.TransitionToScreen((int)FrontEndScreenType.Shop);
                }, "GO");
                C.PopUps.Show(PopUpScreenType.Go);
            }
            else
            {
                G.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, SectionScope);
                var uniformDataModel = C.PlayerData.GetDataModel<PlayerCustomisationDataModel>();
                // Ownership is recorded together with the tier before the cost is deducted. The
                // purchase is then logged both as acquired and as equipped, because it is equipped
                // straight away below.
                uniformDataModel.PurchaseUniform(_previewedUniformData.UniformID, (int)uniform.UniformTier);

                C.ConsumablesManager.SubtractConsumable(ConsumableType.HardCurrency, (int)uniform.CurrencyCost);

                AnalyticsUtility.LogCurrencyBurned(ConsumableType.HardCurrency, CurrencyBurnType.UniformAcquired, (int)uniform.CurrencyCost);
                AnalyticsUtility.LogUniformAquired((int)uniform.UniformTier, _previewedUniformData.UniformID, (int)uniform.CurrencyCost);
                AnalyticsUtility.LogUniformEquipped((int)uniform.UniformTier, _previewedUniformData.UniformID, (int)uniform.CurrencyCost);

                var playerData = C.PlayerData.GetDataModel<PlayerDataModel>();
                playerData.CharacterData.UpdateUniform(_previewedUniformData.UniformID);
                // Saving comes after the equip so that the new uniform is part of the same save.
                C.PlayerData.Save();

                UpdateUniformTiers();
                //setup screen
                var allUniforms = _uniformCollectionObj.GetAllUniforms();
                int myTrophies = C.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
                for (int i = 0; i < allUniformItemViews.Length; i++)
                {
                    var curUniform = Logic.Meta.MetaData.Instance.UniformData[(uint)allUniforms[i].UniformID];
                    bool isLocked = !uniformDataModel.DoesPlayerOwnUniform(allUniforms[i].UniformID);
                    bool tierUnlocked = uniformDataModel.IsTierUnlocked((int)curUniform.UniformTier);
                    // Here a tier counts as available only if it is unlocked and the trophy count
                    // still reaches this uniform's TrophyUnlock, which is a narrower test than the
                    // one in EnterUniformScreen.
                    if (tierUnlocked)
                    {
                        if (myTrophies < curUniform.TrophyUnlock)
                        {
                            tierUnlocked = false;
                        }
                    }
                    allUniformItemViews[i].SetUniformStatus(isLocked, !tierUnlocked);
                    // The uniform just bought is forced to unlocked and available, whatever the
                    // tier checks gave, so it can be clicked to equip it again.
                    if(allUniformItemViews[i].ThisUniformData.UniformID == _previewedUniformData.UniformID)
                    {
                        allUniformItemViews[i].SetUniformStatus(false, false);
                    }
                }

                BuyButtonPressed?.Invoke(_previewedUniformData);
            }
        }

    }

    /// <summary>
    /// Wraps an already-instantiated swatch clone, so no prefab key is needed. It finds its Locked,
    /// Unavailable and SwatchButton children by name, and any of them may be missing.
    /// </summary>
    public class UniformSelectItem : StickCricketPhysical
    {
        private ChangePlayerUniformScreenView _uniformView;
        private GameObject _lockedObj;
        private GameObject _unavailableObj;

        private bool _currentlyLocked;
        private bool _currentlyUnAvailable;

        public UniformPresentationData ThisUniformData { get; private set; }

        protected override object PrefabKey => null;

        public UniformSelectItem(Scope scope, GameObject gameObject, string name = "UniformSelectItem") : base(scope, gameObject, false, name)
        {
        }

        /// <summary>
        /// Registers the click listener on every call, so it is called once per swatch; later
        /// changes go through SetUniformStatus.
        /// </summary>
        public void SetupUniformItem(UniformPresentationData uniformDataRef, ChangePlayerUniformScreenView uniformViewRef, bool isLocked, bool isUnavailable)
        {
            ThisUniformData = uniformDataRef;
            _uniformView = uniformViewRef;
            var button = GameObject.transform.Find("SwatchButton");
            if (button != null)
            {
                button.GetComponent<Button>().onClick.AddListener(onUniformClicked);
            }
            SetUniformStatus(isLocked, isUnavailable);
        }

        /// <summary>
        /// Unavailable wins: the lock badge is hidden, the Unavailable badge is shown and the
        /// button becomes non-interactable. For example, (true, false) shows only the lock and
        /// keeps the button clickable, so the player can pick the uniform to buy.
        /// </summary>
        public void SetUniformStatus(bool isLocked, bool isUnAvailable)
        {
            _currentlyLocked = isLocked;
            _currentlyUnAvailable = isUnAvailable;
            var lockedObj = GameObject.transform.Find("Locked");
            if (lockedObj != null)
            {
                _lockedObj = lockedObj.gameObject;
                _lockedObj.SetActive(isLocked);
                if (isUnAvailable)
                {
                    _lockedObj.SetActive(false);
                }
            }
            var unavailableObj = GameObject.transform.Find("Unavailable");
            if (unavailableObj != null)
            {
                _unavailableObj = unavailableObj.gameObject;
                _unavailableObj.SetActive(isUnAvailable);
            }

            var button = GameObject.transform.Find("SwatchButton");
            if (button != null)
            {
                button.GetComponent<Button>().interactable = !isUnAvailable;
            }
        }

        /// <summary>
        /// A locked or unavailable swatch only becomes the purchase target. An owned, available
        /// swatch is equipped immediately.
        /// </summary>
        private void onUniformClicked()
        {
            if (_currentlyLocked || _currentlyUnAvailable)
            {
                G.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, Scope);
                _uniformView.OnUniformItemPressed(ThisUniformData);
                return;
            }

            G.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, Scope);
            _uniformView.OnEquipButtonPressed(ThisUniformData);
        }
    }
    
}
