/*
 * Colour settings for a player in the UI and on the ball trail.
 */
using UnityEngine;

namespace StickCricket.Logic.Data
{
	[System.Serializable]
	public class PlayerIdentityData
	{
		public Color uiDisplayColour;
		public Gradient ballTrailGradient;
	}
}
