// Stands in for UnityEngine.Rendering, UnityEngine.Serialization and UnityEngine.SocialPlatforms (namespaces the code imports).
namespace UnityEngine.Rendering
{
    public enum GraphicsTier { Tier1 = 0, Tier2 = 1, Tier3 = 2 }
}

namespace UnityEngine.Serialization
{
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : System.Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Declares only userName; Unity's also has authenticated, friends, Authenticate.
    /// </summary>
    public interface ILocalUser { string userName { get; } }
}
