/*
 * Analytics contract: initialise it, then log named events, optionally with parameters and default
 * parameters added.
 */
using System.Collections.Generic;

namespace PriveZa.Analytics
{
    public interface IAnalyticsManager
    {
        void Initialise();
        void LogEvent( string eventName );
        void LogEventWithParameters( string eventName, Dictionary<string, object> parameters, bool addDefaultParameters = false );
    }
}
