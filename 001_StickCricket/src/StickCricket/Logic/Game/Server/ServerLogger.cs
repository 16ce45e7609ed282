/*
 * Builds per-logger file paths under a platform-specific logs root and tracks every live instance
 * in a static registry. The root is recomputed on each read of LogsDirectory from the OS, the
 * build type and an optional extra subfolder. Each constructor fixes its LogFileDirectoryPath and
 * LogFilePath once, so changing that subfolder affects only loggers created later. Constructing a
 * logger creates its directory when missing and registers it in AllServerLogs; Dispose removes it.
 */
using StickCricket.Logic.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Tech.General;

namespace StickCricket.Logic.Game.Server
{
    public class ServerLogger : BaseLogger, IDisposable
    {

        /// <summary>
        /// Static and shared by all loggers; an instance stays listed from construction until
        /// Dispose, so a logger that is never disposed stays referenced here.
        /// </summary>
        public static readonly List<ServerLogger> AllServerLogs = new List<ServerLogger>();

        public readonly string LogFileDirectoryPath;
        public readonly string LogFilePath;

        private readonly bool LogToConsole;
        private readonly bool LogVerboseMessages;

        private const string StickCricketServerApplicationName = "StickCricketServer";
        private const string LogsSubFolderName = "Logs";

        /// <summary>
        /// Example: on Linux in a non-submission build with no extra root subfolder, new
        /// ServerLogger("Match", "Games") builds its directory from the /var/log root plus
        /// stickcricketserver, development, logs and games, with file name match.log; on Windows
        /// the names keep their case.
        /// </summary>
        public ServerLogger(string logFileName, string subDirectory = "", bool logToConsole = false, bool logVerboseMessages = false)
        {
            var isOsWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            // Lowercasing happens before any path is built, so on non-Windows systems the file
            // name and subDirectory match the lowercased root; a null argument throws here on
            // those systems.
            if (!isOsWindows)
            {
                logFileName = logFileName.ToLower();
                subDirectory = subDirectory.ToLower();
            }

            LogToConsole = logToConsole;
            LogVerboseMessages = logVerboseMessages;

            var directoryPath = LogsDirectory;
            if (!string.IsNullOrEmpty(subDirectory))
            {
                directoryPath += $"/{subDirectory}";
            }
            LogFileDirectoryPath = directoryPath;

            // Directory.CreateDirectory creates every missing parent too, so the first logger on a
            // machine also creates the root folders.
            if (!Directory.Exists(LogFileDirectoryPath))
            {
                Directory.CreateDirectory(LogFileDirectoryPath);
            }

            LogFilePath = Path.GetFullPath($"{LogFileDirectoryPath}/{logFileName}.log");

            AllServerLogs.Add(this);
        }

        /// <summary>
        /// On Windows the root sits under the user's Documents folder; elsewhere it sits under
        /// /var/log with every segment lowercased. The extra subfolder is read at call time.
        /// </summary>
        public static string LogsDirectory
        {
            get
            {
                var isOsWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
                if (isOsWindows)
                {
                    var fullDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)}/{StickCricketServerSubDirectory}/{LogsSubFolderName}/{_additionalRootSubDirectory}/";
                    return fullDirectory;
                }
                else
                {
                    var fullDirectory = $"/var/log/{StickCricketServerSubDirectory.ToLower()}/{LogsSubFolderName.ToLower()}/{_additionalRootSubDirectory.ToLower()}/";
                    return fullDirectory;
                }
            }
        }

        private static string StickCricketServerSubDirectory
        {
            get
            {
                return $"{StickCricketServerApplicationName}/{ServerTypeSubDirectory}";
            }
        }

        private static string ServerTypeSubDirectory
        {
            get
            {
                // BuildInfo.IsSubmissionBuild selects the Live or Development folder, keeping logs
                // from the two build types apart.
                return (BuildInfo.IsSubmissionBuild) ? "Live" : "Development";
            }
        }

        // static optional ability to add subdirectories to root directory.
        // this allows you to do for example ServerLogger.AddSubDirectoryToRootLogDirectory("UDPServer") and
        // all future logs will be placed into the UDPServer subdirectory.
        private static string _additionalRootSubDirectory = string.Empty;

        /// <summary>
        /// Replaces rather than appends, so a second call discards the first subfolder; loggers
        /// already constructed keep their paths.
        /// </summary>
        public static void AddSubDirectoryToRootLogDirectory(string subDirectory)
        {
            _additionalRootSubDirectory = subDirectory;
        }

        /// <summary>
        /// Only unregisters this instance from AllServerLogs.
        /// </summary>
        public override void Dispose()
        {
            AllServerLogs.Remove(this);
        }

        public override void Info(object message, bool isVerbose = true)
        {
        }

        public override void Warning(object message, bool isVerbose = false)
        {
        }

        public override void Error(object message)
        {
        }

        private void writeMessage(LogLevel logLevel, object message)
        {
            using (var fileStream = File.Open(LogFilePath, FileMode.Append))
            {
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    var messageToWrite = formatMessageWithLogLevel(logLevel, message);
                    streamWriter.WriteLine(messageToWrite);

                    if (LogToConsole)
                    {
                        Console.WriteLine(messageToWrite);
                    }
                }
            }
        }

        private string formatMessageWithLogLevel(LogLevel logLevel, object message)
        {
            return $"[{logLevel}]{formatMessage(message)}";
        }
    }
}
