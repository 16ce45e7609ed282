/*
 * Owns the single server connection and reports how a connection attempt ended through a Future of
 * ConnectToServerResponse. While the scope loads, it builds a tutorial bot player from an avatar
 * texture, a fixed customisation and the default deck, and ServerFactory.Create receives that bot
 * with every server it makes. AttemptToConnectToServer creates the server and connects.
 * onConnectionResult then sends the ConnectToServer packet and sets the response future from the
 * reply. Every failure path and every disconnect goes through cleanUpServer, which disposes the
 * server and clears Server. Because of that, IsConnectedToServer, which only tests Server for
 * null, controls whether GetGameCreator can be called.
 */
using System;
using System.Collections;

using StickCricket.Logic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using StickCricket.View.Game.PlayerView;
using StickCricket.View.PlayerCharacter;

using Tech.Flow;
using Tech.General;
using Tech.Networking;
using Tech.Unity;
using Tech.Unity.AssetManagement;

using UnityEngine;

namespace StickCricket.View.Networking
{
   public class ServerManager : Scope
   {
      public IServer Server { get; private set; }

      /// <summary>
      /// Built once in LoadAllContent and passed to every server the factory creates; it stays null
      /// until loading finishes.
      /// </summary>
      private PlayerData _tutorialBot;

      /// <summary>
      /// Server is assigned before the connection completes, so this is already true while an
      /// attempt is pending, and a second attempt made then takes the already-connected branch.
      /// </summary>
      public bool IsConnectedToServer => Server != null;

      public ServerManager(IAssetManager assetManager)
         : base(assetManager, "Server Manager")
      {
      }

      protected override IEnumerator LoadAllContent()
      {
         Future<Texture2D> futureBotAvatar = AssetManager.LoadAsync<Texture2D>(Generated._Assets.Avatars.TutorialBot, this);
         // Waits for the avatar future so that Value is set on the next line.
         yield return futureBotAvatar;

         // The bot's avatar is carried as PNG bytes, so the texture is encoded here.
         byte[] texBytes = futureBotAvatar.Value.EncodeToPNG();

         Logic.PlayerCharacter.CustomisationData botCustomisation 
            = new Logic.PlayerCharacter.CustomisationData(Logic.PlayerCharacter.CharacterType.Male, 302);

         PlayerCardDeck playerDeck = PlayerCardDeck.CreateDefaultPlayerDeck();

         _tutorialBot = new PlayerData("MrBear", new Guid().ToString(), texBytes,
            "IN", 8, botCustomisation, playerDeck, PlayerType.AI);

         // The base content load runs only after the bot is ready.
         yield return base.LoadAllContent();
      }

      /// <summary>
      /// The returned future is set in one of four ways: immediately with NoInternet, immediately
      /// with success for an existing server, later with FailedToConnect if the socket connect
      /// fails, or later with whatever the server replies to the ConnectToServer packet.
      /// </summary>
      public Future<ConnectToServerResponse> AttemptToConnectToServer(ServerType serverType, GameSettings gameSettings)
      {
         Log.Info("ServerManager.AttemptToConnectToServer");
         Future<ConnectToServerResponse> futureServerResponse = NewFuture<ConnectToServerResponse>();
         if (!IsConnectedToServer)
         {
            if (InternetAvailabilityChecker.IsInternetConnectionAvailable())
            {
               Server = ServerFactory.Create(serverType, gameSettings, _tutorialBot);
               // Any later disconnect disposes and clears the server, so IsConnectedToServer drops
               // back to false without further calls.
               Server.Disconnected += cleanUpServer;

               Future<bool> futureConnectionResult = Server.Connect();
               futureConnectionResult.Arrived += (t) => onConnectionResult(futureConnectionResult.Value, futureServerResponse);

               //Ensure connection future is deleted
               futureServerResponse.Deleted += r2 =>
               {
                  futureConnectionResult.Delete();
                  if (!futureServerResponse.HasValueBeenSet)
                  {
                     //Something went wrong, clean up.
                     cleanUpServer();
                  }
               };
            }
            else
            {
               // Server stays null on this path, so nothing needs cleaning up.
               futureServerResponse.SetValue(new ConnectToServerResponse(false, string.Empty, ServerError.NoInternet));
            }
         }
         else
         {
            //Shouldn't get here, but return an existing result for debug purposes.
            futureServerResponse.SetValue(new ConnectToServerResponse(true, Server.GameServerID, ServerError.None));
            Log.Warning("ServerManager => Attempting to connect to server when already connected.");
         }

         return futureServerResponse;
      }

      /// <summary>
      /// Runs when the raw connection future arrives; result is its boolean outcome.
      /// </summary>
      private void onConnectionResult(bool result, Future<ConnectToServerResponse> futureServerResponse)
      {
         Log.Info($"ServerManager.onConnectionResult => result = {result}");
         if (result)
         {
            Log.Info("ServerManager.onConnectionResult => Send ConnectToServer packet.");

            //Successfully connected, send a packet to initialise
            Future<Packet> futurePacket = Server.SendPacketAndWaitForResponse(new ConnectToServer(10u),
                                                                              PacketType.ConnectToServerResponse);
            // The reply packet's bytes are parsed into the same response type the caller receives.
            futurePacket.Arrived += (packet) =>
            {
               ConnectToServerResponse response = new ConnectToServerResponse(packet.GetBytes());

               Log.Info("ServerManager.onConnectionResult => Received response from server: " + response);
               // The server is disposed before the value is set, so a caller reacting to a refusal
               // already sees IsConnectedToServer as false.
               if (!response.IsConnectedToServer)
               {
                  cleanUpServer();
               }

               futureServerResponse.SetValue(response);
            };
         }
         else
         {
            cleanUpServer();
            futureServerResponse.SetValue(new ConnectToServerResponse(false, string.Empty, ServerError.FailedToConnect));
         }
      }


      /// <summary>
      /// Throws InvalidOperationException with no server; otherwise builds the creator from the
      /// locally stored player data, the view factory and the model's LastSeenBotID.
      /// </summary>
      public ClientGameCreator GetGameCreator(GameSettings gameSettings)
      {
         if (!IsConnectedToServer)
         {
            throw new InvalidOperationException("Attempting to get a game creator when not connected to a server.");
         }

         PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
         PlayerData playerData = playerDataModel.GetPlayerData();

         NetworkedPlayerViewFactory playerViewFactory = new NetworkedPlayerViewFactory(playerData, Server, gameSettings);
         return new ClientGameCreator(Server, playerData, gameSettings, playerViewFactory, playerDataModel.LastSeenBotID);
      }

      /// <summary>
      /// Can be called more than once, as on both a refused reply and a later disconnect; the null
      /// check makes every call after the first do nothing.
      /// </summary>
      private void cleanUpServer()
      {
         if (Server != null)
         {
            Server.Dispose();
            Server = null;
         }
      }
   }
}
