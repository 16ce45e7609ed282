/*
 * A two-slot lobby: the base screen with its slot count fixed at 2, loading the LobbyScreen prefab
 * in place of the base's BattingRoyaleLobbyScreen prefab.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Sections;

namespace StickCricket.View.Screens.FrontEnd.Lobby
{
    public class HeadToHeadLobbyScreenView : StickCricket.Screens.FrontEnd.Lobby.BaseLobbyScreenView
    {
        public HeadToHeadLobbyScreenView(FrontEndSection section)
            : base(section, 2)
        {
        }

        protected override object PrefabKey
        {
            get { return _Assets._Menus.Lobby.LobbyScreen; }
        }
    }
}
