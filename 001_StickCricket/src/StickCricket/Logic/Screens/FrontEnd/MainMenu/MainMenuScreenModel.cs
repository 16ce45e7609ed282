namespace StickCricket.Logic.Screens.FrontEnd.MainMenu
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Carries flags about how the player reached the main menu and which gacha slot was awarded.
    /// </summary>
    public class MainMenuScreenModel : EmptyScreenModel
    {
        public MainMenuScreenModel()
        {
            // WasInGame and WasAwardedKit start false by default as well; only this one is set
            // explicitly.
            WasDisconnected = false;
        }
        
        /// <summary>
        ///     When the player has just gone through a game.
        /// </summary>
        public bool WasInGame { get; set; }

        /// <summary>
        ///     When the player has been disconnected from a game.
        /// </summary>
        public bool WasDisconnected { get; set; }

        /// <summary>
        ///     When the player has been awarded a kit.
        /// </summary>
        public bool WasAwardedKit { get; set; }

        /// <summary>
        ///     The slot awarded.
        /// </summary>
        public int SlotAwarded { get; set; }

        /// <summary>
        ///     The players sprites in boxes.
        /// </summary>
        public Dictionary<object, Sprite> BoxSprites;

        /// <summary>
        ///     An event that can be fired or bound.
        /// </summary>
        public event Action StartButtonPressed;

        //**********************************************************************
        // MANIPULATORS
        //**********************************************************************
        
        public void OnStartButtonPressed()
        {
            // With no subscribers the press is ignored rather than throwing.
            if (StartButtonPressed == null)
            {
                return;
            }

            StartButtonPressed();
        }

        /// <summary>
        /// Records the awarded slot so the menu can react to a newly filled gacha slot.
        /// </summary>
        public void OnGachaSlotFilled(int slotIndex)
        {
            WasAwardedKit = true;
            SlotAwarded = slotIndex;
        }
    }
}
