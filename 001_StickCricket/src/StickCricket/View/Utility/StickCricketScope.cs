/*
 * Base Scope that always passes GameGlobals.AssetManager, with "Stick Cricket Scope" as the
 * default name.
 */
using StickCricket.View.Core;
using Tech.Unity;

namespace StickCricket.View.Utility
{
    public abstract class StickCricketScope : Scope
    {
        public StickCricketScope(string name = "Stick Cricket Scope") : base(GameGlobals.AssetManager, name) { }
    }
}
