using StickCricket.Logic.Game.Batting;
using UnityEngine;

namespace StickCricket.Logic.Server
{
    /// <summary>
    /// Asset holding one batting action and the alternate shots that may replace it.
    /// </summary>
    public class BattingActionObject : ScriptableObject
    {
        public BattingAction Data;
        public BattingActionObject[] AlternateActions = new BattingActionObject[0];

        /// <summary>
        /// Fills the action's runtime-only alternates from the alternate assets.
        /// </summary>
        public BattingAction GetData()
        {
            Data.alternateActions = new BattingAction[AlternateActions.Length];
            for (int i = 0; i < AlternateActions.Length; i++)
            {
                Data.alternateActions[i] = AlternateActions[i].GetData();
            }

            return Data;
        }
    }
}
