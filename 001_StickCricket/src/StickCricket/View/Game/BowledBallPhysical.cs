/*
 * A physical for the bowled ball prefab. It exposes the prefab's BowledBallLayout component and
 * switches between its standard and special trail objects.
 */
using StickCricket.Generated._Assets._Game;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Bowling;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Core;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Game
{
    internal class BowledBallPhysical : GamePhysical, IBowledBallPhysical
    {
        public BowledBallLayout layout;

        public BowledBallPhysical(Scope scope) : base(scope, "GamePhysical")
        {
        }

        protected override object PrefabKey
        {
            get { return Bowler.BowledBall; }
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            // The layout is fetched only after the base PostInstantiate, so calling SetTrail
            // before instantiation meets a null layout.
            layout = GameObject.GetComponent<BowledBallLayout>();
        }

        public void SetTrail(bool useSpecial)
        {
            // Exactly one of the two trail objects is left active.
            layout.TrailStandardGameObject.SetActive(!useSpecial);
            layout.TrailSpecialGameObject.SetActive(useSpecial);
        }
    }
}
