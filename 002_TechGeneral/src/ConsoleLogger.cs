/*
 * Writes time-stamped lines to the console, dropping verbose messages unless enabled at
 * construction; errors always print.
 */
using System;

namespace Tech.General
{
    public class ConsoleLogger : BaseLogger
    {
        private readonly bool LogVerboseMessages;

        public ConsoleLogger(bool logVerboseMessages)
        {
            this.LogVerboseMessages = logVerboseMessages;
        }

        public override void Info(object message, bool isVerbose = true)
        {
            // Verbose calls print only when the flag is true; Info defaults to verbose, so plain
            // Info calls vanish when it is false.
            if (LogVerboseMessages || !isVerbose) Console.WriteLine(formatMessage(message));
        }

        public override void Warning(object message, bool isVerbose = false)
        {
            if (LogVerboseMessages || !isVerbose) Console.WriteLine(formatMessage(message));
        }

        public override void Error(object message)
        {
            Console.WriteLine(formatMessage(message));
        }
    }
}
