/*
 * Global logging entry point: static methods forward to one replaceable logger that starts as a
 * verbose ConsoleLogger.
 */
namespace Tech.General
{
    public class Log
    {
        public static ILogger Logger { get; private set; }

        static Log()
        {
            // set with a default logger incase init not called.
            Logger = new ConsoleLogger(true);
        }

        public static void Intitialise(ILogger logger)
        {
            // The notice goes through the outgoing logger before the swap, so it never reaches the
            // new one.
            if (Logger != null) Logger.Warning("Changing to new Logger.", false);

            Logger = logger;
        }

        public static void Info(object message, bool isVerbose = true)
        {
            Logger.Info(message, isVerbose);
        }

        public static void Warning(object message, bool isVerbose = false)
        {
            Logger.Warning(message, isVerbose);
        }

        public static void Error(object message)
        {
            Logger.Error(message);
        }
    }
}
