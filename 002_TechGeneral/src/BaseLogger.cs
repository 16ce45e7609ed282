/*
 * Base for loggers: subclasses supply the severity methods and inherit a no-op Dispose and a
 * timestamp formatter.
 */
using System;

namespace Tech.General
{
    public abstract class BaseLogger : ILogger
    {
        public abstract void Info(object message, bool isVerbose = true);
        public abstract void Warning(object message, bool isVerbose = false);
        public abstract void Error(object message);

        public virtual void Dispose()
        {
            // nop;
        }

        protected static string formatMessage(object message)
        {
            // Uses local time, e.g. "[14:05:09] disk full".
            return $"[{DateTime.Now.ToString("HH:mm:ss")}] {message}";
        }
    }
}
