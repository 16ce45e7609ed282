/*
 * Shows a grid of country flags and stores the player's choice. The view loads its prefab and then
 * the flag finder, clones a sample image for each flag in the finder's dictionary, and wires each
 * clone to SelectFlag with that flag's key. Choosing a flag saves it as the player's country,
 * notifies the profile screen model, raises FlagChanged and hides the list. The presenter only
 * relays the view's FlagChanged and Close events to its own listeners.
 */
using System;
using System.Collections;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;
using StickCricket.View.Core;
using StickCricket.View.Utility;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

using C = StickCricket.Logic.Core.Globals;
using G = StickCricket.View.Core.GameGlobals;

namespace StickCricket.View.Screens.FrontEnd.PlayerProfile
{

    class FlagListScreenPresenter
    {
        public FlagListScreenView View { get; private set; }
        public event Action FlagChanged;
        public event Action Close;


        public FlagListScreenPresenter(FlagListScreenView view)
        {
            View = view;
            view.FlagChanged += onFlagChanged;
            view.Close += onClose;
        }

        public void InstantiateViews()
        {
            View.Instantiate();
        }

        public void ActivateFlagList()
        {
            View.SetFlagListActive(true);
        }

        public void HideFlagList()
        {
            View.SetFlagListActive(false);
        }

        private void onFlagChanged()
        {
            FlagChanged?.Invoke();
        }

        private void onClose()
        {
            Close?.Invoke();
        }
    }

    public class FlagListScreenView : StickCricketPhysical
    {
        public event Action FlagChanged;
        public event Action Close;

        public CountryFlagFinder FlagFinder { get; private set; }

        private FlagListLayout _layout;

        private Image _flagPrefabImage;
             
        protected override object PrefabKey => Generated._Assets._Menus.PlayerProfile.FlagList;

        public FlagListScreenView(Tech.Unity.Scope scope) : base(scope, "StickCricketPhysical")
        {
            FlagFinder = new CountryFlagFinder(scope);
        }

        public override IEnumerator LoadAsync()
        {
            yield return base.LoadAsync();
            // Flags load after the prefab. SetupAllFlags reads the finder's dictionary during
            // PostInstantiate, so the dictionary must be loaded by then.
            yield return NewCoroutine(FlagFinder.LoadAsync);
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = new FlagListLayout(GameObject);

            _flagPrefabImage = _layout._flagImageSample;


            SetupAllFlags();

            // Hides the list without changing the player's flag.
            _layout._blockerclosebuttonButton.onClick.AddListener(() => { SetFlagListActive(false); });
        }

        private void SetupAllFlags()
        {
            var flags = FlagFinder.GetFlagDictionary();

            foreach (var kvp in flags)
            {
                // The sample image is cloned into the content object once for each flag, and each
                // clone is activated explicitly below.
                var flag = GameObject.Instantiate(_flagPrefabImage, _layout._contentGameobject.transform);
                flag.sprite = flags[kvp.Key];

                // The foreach variable is new on each iteration, so every lambda keeps its own
                // key, which is passed as its ToString() text.
                flag.GetComponent<Button>().onClick.AddListener(() => SelectFlag(kvp.Key.ToString()));

                flag.gameObject.SetActive(true);
            }
        }

        public void SetFlagListActive(bool setActive)
        {
            GameObject.SetActive(setActive);
            Close?.Invoke();
        }

        /// <summary>
        /// Steps run in this order: the country is stored, the profile model is notified,
        /// FlagChanged is raised, and the list is hidden. Hiding also raises Close, so listeners
        /// get FlagChanged before Close.
        /// </summary>
        public void SelectFlag(string flagKeyName)
        {
            var playerData = C.PlayerData.GetDataModel<PlayerDataModel>();
            playerData.SetPlayerCountry(flagKeyName);

            C.PlayerData.GetDataModel<PlayerProfileScreenModel>().OnFlagChanged();

            FlagChanged?.Invoke();
            
            SetFlagListActive(false);
        }
    }
}
