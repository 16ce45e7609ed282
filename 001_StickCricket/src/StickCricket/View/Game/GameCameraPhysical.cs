/*
 * A physical for the match camera prefab. After instantiation it wraps the prefab in a
 * GameCameraLayout and passes the layout's camera, together with GameGlobals.UnityMessageProxy, to
 * FPSCounter.Create.
 */
using Tech.Unity;
using StickCricket.Generated._Assets;
using StickCricket.View.Core;

using UnityEngine;

namespace StickCricket.View.Game
{
    internal class GameCameraPhysical : GamePhysical
    {
        public GameCameraLayout layout;

        public GameCameraPhysical(Scope scope) : base(scope, "GamePhysical")
        {
        }

        protected override object PrefabKey
        {
            get { return StickCricket.Generated._Assets.Game.Game_Camera; }
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            layout = new GameCameraLayout(GameObject);

            FPSCounter.Create(layout._gamecameraCamera, GameGlobals.UnityMessageProxy);
        }
    }
}
