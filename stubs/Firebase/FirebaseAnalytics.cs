// Stands in for Firebase Analytics (Firebase.Analytics): events are written to the log.
using System.Linq;

namespace Firebase.Analytics
{
    /// <summary>A named event parameter.</summary>
    public class Parameter
    {
        private readonly string _name;
        private readonly object _value;

        public Parameter(string parameterName, string parameterValue)
        {
            _name = parameterName;
            _value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            _name = parameterName;
            _value = parameterValue;
        }

        public override string ToString()
        {
            return _name + "=" + _value;
        }
    }

    /// <summary>Writes each event to the log instead of sending it.</summary>
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            UnityEngine.Debug.LogFormat("[Firebase Analytics] {0}", name);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            UnityEngine.Debug.LogFormat("[Firebase Analytics] {0} ({1})", name, string.Join(", ", parameters.Select(p => p.ToString())));
        }
    }
}
