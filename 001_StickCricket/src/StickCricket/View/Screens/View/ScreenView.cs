/*
 * Generic base for screen views that ties a physical scope to the player-data model of type
 * TModel. Loading waits for LoadAsync, after which the view hides itself unless a subclass turns
 * off SetInActiveAtEndOfLoad. Transitions call EnteredScreen or ExitedScreen on their last frame.
 */
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.View.Flow;
using PriveZa.Screens.Models;
using PriveZa.Screens.Presenter;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Screens.View
{
    public abstract class ScreenView<TModel> : ScreenPhysicalScope, IScreenView
        where TModel : IScreenModel
    {
        protected readonly TModel Model;

        public ScreenView(string name = "Screen View") : base(name)
        {
            // The model is fetched from player data by its type once, at construction.
            Model = Globals.PlayerData.GetDataModel<TModel>();
        }

        public override bool LoadImmediately => false;

        protected virtual bool SetInActiveAtEndOfLoad => true;

        public IEnumerator LoadAsync()
        {
            yield return LoadAllContent();
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            if (SetInActiveAtEndOfLoad)
            {
                SetActive(false);
            }
        }

        /// <summary>
        /// Toggles every physical and every game object of the scope, then logs the model type and
        /// the new state.
        /// </summary>
        public virtual void SetActive(bool active)
        {
            foreach (var physical in GetPhysicals())
            {
                physical.SetActive(active);
            }

            foreach (var obj in GetGameObjects())
            {
                obj.SetActive(active);
            }

            Log.Info("SetActive Model = " + typeof(TModel) + " " + active, true);
        }

        public virtual void HandleInput()
        {
        }

        public virtual void TransitionOn(float transitionProgress, bool isFirstFrame, bool isLastFrame)
        {
            // Only the last frame triggers EnteredScreen, so an override that does its own work
            // after calling base sees the screen already entered.
            if (isLastFrame)
            {
                EnteredScreen();
            }
        }

        public virtual void TransitionOff(float transitionProgress, bool isFirstFrame, bool isLastFrame)
        {
            if (isLastFrame)
            {
                ExitedScreen();
            }
        }

        protected virtual void EnteredScreen()
        {
        }

        protected virtual void ExitedScreen()
        {
        }
    }
}
