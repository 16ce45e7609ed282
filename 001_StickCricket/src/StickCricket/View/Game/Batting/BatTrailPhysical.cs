/*
 * A physical for one bat swing trail. The special or standard trail prefab is chosen at
 * construction, and the trail is shown or hidden by toggling its GameObject.
 */
using StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Batting;

using Tech.Flow;
using Tech.Unity;
using Tech.General;
using UnityEngine;

using _Assets = StickCricket.Generated._Assets;

namespace StickCricket.View.Game.Batting
{
  public class BatTrailPhysical : GamePhysical
  {
    protected object _localPrefabKey;

    public BatTrailPhysical(Scope scope, bool isSpecialTrail, string name = "BatTrailPhysical") : base(scope, name)
    {
      if (isSpecialTrail)
        _localPrefabKey = _Assets._Game.Batter.BatTrail_Special;
      else
        _localPrefabKey = _Assets._Game.Batter.BatTrail_Standard;
    }

    protected override object PrefabKey
    {
      get
      {
        return _localPrefabKey;
      }
    }

    /// <summary>
    /// GameObject exists only after Instantiate; BatterPhysical calls Instantiate before it ever
    /// toggles a trail.
    /// </summary>
    public void SetTrailActive(bool isActive)
    {
      GameObject.SetActive(isActive);
    }
  }
}
