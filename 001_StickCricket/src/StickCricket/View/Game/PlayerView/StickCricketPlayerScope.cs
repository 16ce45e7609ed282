/*
 * Defines an asset scope that hands its asset manager and name to the base Scope and reports
 * LoadImmediately as false.
 */
using Tech.Unity;
using Tech.Unity.AssetManagement;

namespace StickCricket.View.Game.PlayerView
{
public class StickCricketPlayerScope: Scope
{
    public override bool LoadImmediately
    {
        get
        {
            return false;
        }
    }
    
    /// <summary>
    /// Callers may omit the name, which defaults to the class name.
    /// </summary>
    public StickCricketPlayerScope(IAssetManager assetManager, string name = "StickCricketPlayerScope") : base(assetManager, name)
    {
    }
}
}
