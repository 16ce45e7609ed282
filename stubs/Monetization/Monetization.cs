// Stands in for Unity Ads (UnityEngine.Monetization): every placement is ready once initialised, and
// a shown ad finishes on the next frame of the engine loop.
using System.Collections.Generic;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed,
    }

    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class PlacementContent
    {
        internal PlacementContent(string placementId)
        {
            this.placementId = placementId;
        }

        internal string placementId { get; }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        internal ShowAdPlacementContent(string placementId) : base(placementId)
        {
        }

        public void Show()
        {
            Show(null);
        }

        /// <summary>Plays the ad: it finishes on the next frame.</summary>
        public void Show(ShowAdFinishCallback finishCallback)
        {
            Debug.LogFormat("[Unity Ads] showing {0}", placementId);
            var player = new GameObject("UnityAdsPlayer").AddComponent<AdPlayer>();
            player.FinishCallback = finishCallback;
        }
    }

    /// <summary>Ends the ad it was made for on its first update, then removes itself.</summary>
    internal class AdPlayer : MonoBehaviour
    {
        internal ShowAdFinishCallback FinishCallback;

        private void Update()
        {
            Destroy(gameObject);
            FinishCallback?.Invoke(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        private static readonly Dictionary<string, ShowAdPlacementContent> Placements = new Dictionary<string, ShowAdPlacementContent>();
        private static bool _isInitialized;

        public static void Initialize(string gameId, bool testMode)
        {
            _isInitialized = true;
            Debug.LogFormat("[Unity Ads] initialised (test mode {0})", testMode);
        }

        public static bool IsReady(string placementId)
        {
            return _isInitialized;
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            if (!_isInitialized)
            {
                return null;
            }

            if (!Placements.TryGetValue(placementId, out ShowAdPlacementContent content))
            {
                content = new ShowAdPlacementContent(placementId);
                Placements[placementId] = content;
            }

            return content;
        }
    }
}
