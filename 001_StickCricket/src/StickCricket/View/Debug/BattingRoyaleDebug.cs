/*
 * Holds developer options that shape startup: skipping the tutorial, wiping save data, the default
 * mode and server type, and a custom server address. Values are read from PlayerPrefs only in the
 * Unity editor; everywhere else each property keeps its built-in default.
 */
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Networking.Servers;
using UnityEngine;

namespace StickCricket.View.Debug
{
    public class BattingRoyaleDebug
    {
        private const bool DisableTutorial_Default = false;
        private const bool ResetSaveDataOnStart_Default = false;
        private const ModeType DefaultGameMode_Default = ModeType.HeadToHead;
        private const ServerType DefaultServerType_Default = ServerType.GameLift;
        private const string CustomServerIPAddress_Default = "localhost";

        /// <summary>
        /// These keys use PrefsPrefix declared below, which constant fields are allowed to do.
        /// </summary>
        public const string DisableTutorialPrefsKey = PrefsPrefix + "DisableTutorial";
        public const string ResetSaveDataPrefskey = PrefsPrefix + "ResetSaveData";
        public const string DefaultGameModeKey = PrefsPrefix + "DefaultGameMode";
        public const string DefaultServerTypeKey = PrefsPrefix + "DefaultServerType";
        public const string CustomServerIPAddressKey = PrefsPrefix + "CustomServerIPAddress";
        private const string PrefsPrefix = "BattingRoyalePrefs_";

        /// <summary>
        /// The initialisers match the _Default constants, and these are the values that builds
        /// outside the editor see.
        /// </summary>
        public bool DisableTutorial { get; private set; } = false;
        public bool ResetSaveDataOnStart { get; private set; } = false;
        public ModeType DefaultGameMode { get; private set; } = ModeType.HeadToHead;
        public ServerType DefaultServerType { get; private set; } = ServerType.GameLift;
        public string CustomServerIPAddress { get; private set; } = CustomServerIPAddress_Default;

        public BattingRoyaleDebug()
        {
            Load();
        }

        public void Load()
        {
            if (Application.isEditor)
            {
                loadPrefs();
            }
        }

        public void Save()
        {
            if (Application.isEditor)
            {
                savePrefs();
            }
        }

        public void Reset()
        {
            if (Application.isEditor)
            {
                resetPrefs();
            }
        }

        private void loadPrefs()
        {
            // Booleans are stored as ints: a missing key falls back to 0, read as false, and only
            // a stored 1 reads as true, so a stored 2 reads as false. The enum values below are
            // cast from the stored int without a range check.
            DisableTutorial = PlayerPrefs.GetInt(DisableTutorialPrefsKey, DisableTutorial_Default ? 1 : 0) == 1;
            ResetSaveDataOnStart = PlayerPrefs.GetInt(ResetSaveDataPrefskey, ResetSaveDataOnStart_Default ? 1 : 0) == 1;
            DefaultGameMode = (ModeType)PlayerPrefs.GetInt(DefaultGameModeKey, (int)DefaultGameMode_Default);
            DefaultServerType = (ServerType)PlayerPrefs.GetInt(DefaultServerTypeKey, (int)DefaultServerType_Default);
            CustomServerIPAddress = PlayerPrefs.GetString(CustomServerIPAddressKey, CustomServerIPAddress_Default);
        }

        private void savePrefs()
        {
        }

        private void resetPrefs()
        {

        }
    }
}
