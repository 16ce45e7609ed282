/*
 * Logging contract with three severities; verbose flags let implementations filter chatter.
 */
using System;

namespace Tech.General
{
    public interface ILogger : IDisposable
    {
        void Info(object message, bool isVerbose = true);
        void Warning(object message, bool isVerbose = false);
        void Error(object message);
    }
}
