/*
 * Lobby view that hands a ClientGameCreator to listeners when one is ready and reports quitting.
 * It shows searching and countdown text, adds or removes players by slot index, and reports server
 * errors.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Networking;
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Lobby
{
    public interface ILobbyScreenView : IScreenView
    {
        event Action<ClientGameCreator> GameCreatorReady;
        event Action QuitPressed;

        void SetSearchingForGameText();
        /// <summary>
        /// The countdown arrives as a float number of seconds until the game starts.
        /// </summary>
        void SetGameTimerText(float timeUntilGameStartsInSeconds);
        void SetPlayer(PlayerData player, int playerIndex);
        void RemovePlayer(PlayerData player, int playerIndex);
        void NotifyPlayerOfServerError(ServerError error);
        void StartPotAnimation();
    }
}
