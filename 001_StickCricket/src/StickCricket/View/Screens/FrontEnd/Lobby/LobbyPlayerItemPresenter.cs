/*
 * Wraps one LobbyPlayerItemView and records whether its slot is occupied and by which PlayerData.
 * This lets the lobby screen compare, move and clear occupants without reading the view.
 */
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.View.Utility;
using UnityEngine;

namespace StickCricket.View.Screens.FrontEnd.Lobby
{
    public class LobbyPlayerItemPresenter
    {
        private readonly LobbyPlayerItemView View;

        public bool HasPlayer { get; private set; }
        public PlayerData PlayerData { get; private set; }
        public LobbyPlayerItemPresenter(LobbyPlayerItemView view)
        {
            View = view;
        }

        public void SetParent(GameObject parent)
        {
            View.SetParent(parent);
        }

        public void SetPlayer(PlayerData data, CountryFlagFinder flagFinder, UniformDataCollectionObject allUniformData, PlayerIdentityData playerIdentity)
        {
            // Marks the slot as occupied before the view builds the player's panel, character and
            // cards.
            HasPlayer = true;
            PlayerData = data;
            View.SetupPlayer(data, flagFinder, allUniformData, playerIdentity);
        }

        public void RemovePlayer()
        {
            // Clears the record and returns the view to its searching state, which also deletes
            // any character.
            PlayerData = null;
            HasPlayer = false;
            View.Reset();
        }
        public void StartPotAnimation(int potSize, int duration)
        {
            View.StartPotAnimation(potSize, duration);
        }
    }
}
