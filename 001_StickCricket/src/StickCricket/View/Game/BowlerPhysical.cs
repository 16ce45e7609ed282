/*
 * A physical for a bowler whose prefab key comes from the caller. After instantiation it wraps the
 * object in a BowlerObjLayout and builds a BowlerAnimatorController on the layout's animator,
 * which callers reach through BowlerAnimatorController. SetHeldBallVisible toggles the layout's
 * ball object.
 */
using StickCricket.Logic.PlayerCharacter;
using StickCricket.View.PlayerCharacter;
using UnityEngine;
using StickCricket.Logic;
using StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Bowling;
using StickCricket.Logic.Meta;
using StickCricket.Logic.View;
using UnityEngine.SocialPlatforms;
using Tech.Flow;
using Tech.Unity;

namespace StickCricket.View.Game
{
  public class BowlerPhysical : GamePhysical, IBowlerPhysical
  {
    private readonly object BowlerPrefabKey;
    private BowlerObjLayout _layout;
    private BowlerAnimatorController _bowlerAnimatorController;

    public BowlerPhysical(Scope scope, object bowlerKey) : base(scope, "GamePhysical")
    {
      BowlerPrefabKey = bowlerKey;
    }
    protected override object PrefabKey
    {
      get { return BowlerPrefabKey; }
    }

    /// <summary>
    /// Null until PostInstantiate has run.
    /// </summary>
    public IBowlerAnimatorController BowlerAnimatorController
    {
      get { return _bowlerAnimatorController; }
    }

    /// <summary>
    /// Adds nothing to the base behaviour; Pause and Resume only forward to the base class.
    /// </summary>
    public override void Pause()
    {
      base.Pause();
    }

    public override void Resume()
    {
      base.Resume();
    }

    protected override void PostInstantiate()
    {
      base.PostInstantiate();
      _layout = new BowlerObjLayout(GameObject);
      _bowlerAnimatorController = new BowlerAnimatorController(_layout._bowlerObjAnimator);
    }

    /// <summary>
    /// Needs _layout, so it must not be called before PostInstantiate.
    /// </summary>
    public void SetHeldBallVisible(bool isVisible)
    {
      _layout._ballGameobject.SetActive(isVisible);
    }
  }
}
