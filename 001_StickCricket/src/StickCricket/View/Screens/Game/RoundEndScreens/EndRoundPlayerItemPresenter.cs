/*
 * Tracks which player, if any, one end-round character slot shows, and forwards the drawing work
 * to its view. SetPlayer and RemovePlayer keep HasPlayer and PlayerData in step, and callers
 * compare these to skip rebuilding a slot that already shows the same player.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.View.Core;
using UnityEngine;
using UnityEngine.Events;

namespace StickCricket.View.Screens.Game.RoundEndScreens
{
	public class EndRoundPlayerItemPresenter
	{
		private readonly EndRoundPlayerItemView View;
		public bool HasPlayer { get; private set; }
		public PlayerData PlayerData { get; private set; }
        
		public EndRoundPlayerItemPresenter(EndRoundPlayerItemView view)
		{
			this.View = view;
		}
		
		public void SetParent(GameObject parent)
		{
			View.SetParent(parent);
		}

		public void SetPlayer(PlayerData data, UniformDataCollectionObject allUniformData, Color playerIdentityColour)
		{
			HasPlayer = true;
			PlayerData = data;
			
			View.SetupPlayer(data, allUniformData, playerIdentityColour);
		}
        
		public void RemovePlayer()
		{
			PlayerData = null;
			HasPlayer = false;
			
			View.Reset();
		}
	}
}
