/*
 * Screen model for the player profile that exposes flag and profile update events plus the flag
 * sprite; each invoking method does nothing when no handler is subscribed.
 */
namespace StickCricket.Logic.Screens.FrontEnd.PlayerProfile
{
    using System;
    using UnityEngine;

    /// <inheritdoc />
    public class PlayerProfileScreenModel : EmptyScreenModel
    {
        #region Public Event Handlers

        public event Action FlagChanged;
        public event Action UpdateProfile;

        #endregion

        #region Public Event Handler Invocators

        public void OnFlagChanged()
        {
            if (FlagChanged == null)
            {
                return;
            }

            FlagChanged();
        }

        public void OnUpdateProfile()
        {
            if (UpdateProfile == null)
            {
                return;
            }

            UpdateProfile();
        }

        #endregion
        
        /// <summary>
        /// Sprite for the chosen flag, held alongside the FlagChanged event.
        /// </summary>
        public Sprite FlagSprite;
    }
}
