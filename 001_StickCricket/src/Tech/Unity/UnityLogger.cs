using Tech.General;
using UnityEngine;

namespace Tech.Unity
{
    /// <summary>
    /// Writes every message, verbose or not, to the Unity log at the matching level.
    /// </summary>
    public class UnityLogger : BaseLogger
    {
        public override void Info(object message, bool isVerbose = true)
        {
            Debug.Log(message);
        }

        public override void Warning(object message, bool isVerbose = false)
        {
            Debug.LogWarning(message);
        }

        public override void Error(object message)
        {
            Debug.LogError(message);
        }
    }
}
