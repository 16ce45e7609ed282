/*
 * A screen physical for one pot coin, built from the LobbyCashObject prefab. The lobby keeps one
 * as a master and clones it for each coin.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Flow;
using Tech.Unity;

namespace StickCricket.View.Screens.FrontEnd.Lobby
{
    internal class LobbyScreenSoftItemView : ScreenPhysical
    {
        public LobbyScreenSoftItemView(Scope scope) : base(scope, "Screen Physical")
        {
        }

        protected override object PrefabKey
        {
            get { return _Assets._Menus.Lobby.LobbyCashObject; }
        }
    }
}
