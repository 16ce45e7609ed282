/*
 * Base class for screen physicals. It remembers the Transform a screen should be parented under
 * and returns it from GetDefaultParent. Constructors that take no parent use DefaultParent, the
 * canvas's RootScreensContainer.
 */
using StickCricket.Logic.Core;
using StickCricket.View.Core;
using StickCricket.View.Utility;
using UnityEngine;
using Tech.Unity;

namespace StickCricket.View.Flow
{
    public abstract class ScreenPhysical : StickCricketPhysical
    {
        /// <summary>
        /// Captured once in the constructor; later changes to the canvas containers do not affect
        /// an existing instance.
        /// </summary>
        private readonly Transform ParentContainer;

        private const string DefaultScreenPhysicalName = "Screen Physical";

        public ScreenPhysical(Scope scope, string name = DefaultScreenPhysicalName) : this(scope, DefaultParent, name) { }

        public ScreenPhysical(Scope scope, Transform defaultParent, string name = DefaultScreenPhysicalName) : base(scope, name)
        {
            ParentContainer = defaultParent;
        }

        public ScreenPhysical(Scope scope, GameObject gameObject, bool preserveGameObjectOnDelete = false, string name = DefaultScreenPhysicalName)
            : this(scope, gameObject, DefaultParent, preserveGameObjectOnDelete, name) { }

        public ScreenPhysical(Scope scope, GameObject gameObject, Transform defaultParent, bool preserveGameObjectOnDelete = false, string name = DefaultScreenPhysicalName)
            : base(scope, gameObject, preserveGameObjectOnDelete, name)
        {
            ParentContainer = defaultParent;
        }

        /// <summary>
        /// Looked up on every read, so GameGlobals.ScreenCanvas must be set before any constructor
        /// without a parent runs.
        /// </summary>
        protected static Transform DefaultParent
        {
            get { return GameGlobals.ScreenCanvas.RootScreensContainer; }
        }

        protected override Transform GetDefaultParent()
        {
            return ParentContainer;
        }
    }
}
