/*
 * A scope that owns one GenericScreenPhysical. CreatePhysicals builds it from PhysicalGameObject
 * when a subclass returns one, and otherwise from PrefabKey; in both cases it is parented under
 * ScreenParentContainer. PostLoad then instantiates it and sets RootGameObject from it. Physical
 * is therefore null until CreatePhysicals runs, and its GameObject is not created until PostLoad.
 */
using StickCricket.View.Core;
using StickCricket.View.Utility;
using UnityEngine;
using Tech.General;
using Tech.Flow;
using Tech.Unity;

namespace StickCricket.View.Flow
{
    //Prefer child classes to set Prefab Key but if its easier they can use PrefabGameObject
    public abstract class ScreenPhysicalScope : StickCricketScope
    {
        protected abstract object PrefabKey { get; }

        public ScreenPhysicalScope(string name = "Screen Physical Scope") : base(name) { }

        /// <summary>
        /// Defaults to DefaultScreensContainer rather than the RootScreensContainer that
        /// ScreenPhysical falls back to. Subclasses override this to place the screen elsewhere.
        /// </summary>
        protected virtual Transform ScreenParentContainer
        {
            get { return GameGlobals.ScreenCanvas.DefaultScreensContainer; }
        }

        protected GenericScreenPhysical Physical { get; private set; }

        protected virtual GameObject PhysicalGameObject
        {
            get { return null; }
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            // A non-null PhysicalGameObject takes priority, and PrefabKey is then ignored.
            if (PhysicalGameObject == null)
                Physical = new GenericScreenPhysical(this, PrefabKey, ScreenParentContainer);
            else
                Physical = new GenericScreenPhysical(this, PhysicalGameObject, ScreenParentContainer);

            AddPhyscial(Physical);
        }

        protected override void PostLoad()
        {
            base.PostLoad();
            Log.Info("Instantiate Screen Physical: " + Name);
            // Runs after the base PostLoad, and RootGameObject is only valid once Instantiate has
            // created the object.
            Physical.Instantiate();
            RootGameObject = Physical.GameObject;
        }
    }
}
