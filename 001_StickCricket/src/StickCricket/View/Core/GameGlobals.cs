using StickCricket.Generated;
using StickCricket.View.Debug;
using StickCricket.View.Networking;
using StickCricket.View.Screens;
using System.Collections;
using Tech.Unity;
using Tech.Unity.AssetManagement;
using UnityEngine;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.DeviceCapabilities;
using PriveZa.DeviceCapabilities;
using StickCricket.View.Audio;
using StickCricket.View.Meta.Game;

namespace StickCricket.View.Core
{
    /// <summary>
    /// This will be used to store references to classes that are handled by the view logic. The intent of this class is
    /// that it will provide somewhat easy access to objects that are (more or less) singletons or 'global-like' for
    /// when the view does not have a reference by other means.
    /// </summary>
    internal static class GameGlobals
    {
        /// <summary>
        /// Set only after every step of LoadAsync has finished, so a load that fails midway can be
        /// run again.
        /// </summary>
        private static bool _isInitialised = false;

        /// <summary>
        /// Provides flags for testing various debug options.
        /// </summary>
        public static BattingRoyaleDebug Debug { get; private set; }

        /// <summary>
        /// Provides access to the Unity message proxy.
        /// </summary>
        public static UnityMessageProxy UnityMessageProxy { get; private set; }

        /// <summary>
        /// Provides access to the ScreenCanvas scene handler.
        /// </summary>
        public static ScreenCanvas ScreenCanvas { get; private set; }

        /// <summary>
        /// Provides access to the Asset Map.
        /// </summary>
        public static AssetMap AssetMap { get; private set; }

        /// <summary>
        /// Provides access to the assets manager.
        /// </summary>
        public static IAssetManager AssetManager { get; private set; }

        /// <summary>
        /// Provides access to the server manager.
        /// </summary>
        public static ServerManager ServerManager { get; private set; }

        /// <summary>
        /// Provides access to device capabilities (use to determine what quality config to use, to evaluate if hardware functions are available etc).
        /// </summary>
        public static PriveZa.DeviceCapabilities.DeviceCapabilities DeviceCapabilities { get; private set; }

        /// <summary>
        /// Provides access to the audio manager.
        /// </summary>
        public static AudioManager AudioManager { get; private set; }

        /// <summary>
        /// Provides access to meta data functionality.
        /// </summary>
        public static MetaGameData MetaData { get; private set; }

        /// <summary>
        /// Provides access to card sprite template files.
        /// </summary>
        public static CardSpriteManager CardSpriteManager { get; private set; }

        /// <summary>
        /// Load the required content.
        /// </summary>
        /// <returns></returns>
        public static IEnumerator LoadAsync(GameObject canvasGameObject)
        {
            // A second load would replace services that other code already holds.
            if (_isInitialised)
            {
                throw new System.InvalidOperationException("Attempting to intiialise GameGlobals twice.");
            }

            Debug = new BattingRoyaleDebug();
            UnityMessageProxy = UnityMessageProxy.Create();
            ScreenCanvas = new ScreenCanvas(canvasGameObject);
            AssetMap = new AssetMap();
            // AudioManager and ServerManager both need the asset manager, so it must exist first.
            AssetManager = new ResourcesAssetManager(AssetMap);
            AudioManager = new AudioManager(AssetManager);
            ServerManager = new ServerManager(AssetManager);
            // Server loading finishes before device capabilities and meta data are created.
            yield return ServerManager.Loading;
            DeviceCapabilities = new PriveZa.DeviceCapabilities.DeviceCapabilities(new DeviceCapabilitiesFactory());
            MetaData = new MetaGameData();
            yield return MetaData.LoadData();
            CardSpriteManager = new CardSpriteManager(AssetManager);
            // The globals count as initialised only once card sprites have loaded.
            yield return CardSpriteManager.LoadCardSprites();
            _isInitialised = true;
        }

        /// <summary>
        /// Deletes all the contents.
        /// </summary>
        public static void Delete()
        {
            // Only the asset map, canvas and message proxy are cleared; the other services are
            // left as they are.
            if (_isInitialised)
            {
                AssetMap = null;

                ScreenCanvas.Delete();
                ScreenCanvas = null;

                UnityMessageProxy.Delete();
                UnityMessageProxy = null;
            }
        }
    }
}
