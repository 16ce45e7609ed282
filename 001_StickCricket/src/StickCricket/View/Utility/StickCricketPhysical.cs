/*
 * Base for the game's Physical objects that supplies GameGlobals.AssetManager and a default name
 * to the base constructor.
 */
using Tech.Unity;
using UnityEngine;
using StickCricket.View.Core;

namespace StickCricket.View.Utility
{
    public abstract class StickCricketPhysical : Physical
    {
        private const string DefaultStickCricketPhysicalName = "StickCricketPhysical";
        public StickCricketPhysical(Scope scope, string name = DefaultStickCricketPhysicalName) 
            : base(scope, GameGlobals.AssetManager, name) { }
        /// <summary>
        /// Wraps an existing GameObject; preserveGameObjectOnDelete defaults to false and is passed
        /// to the base unchanged.
        /// </summary>
        public StickCricketPhysical(Scope scope, GameObject gameObject, bool preserveGameObjectOnDelete = false, string name = DefaultStickCricketPhysicalName)
            : base(scope, gameObject, GameGlobals.AssetManager, preserveGameObjectOnDelete, name) { }
    }
}
