/*
 * Builds a new list on each call holding one Flurry and then one Firebase analytics manager, so
 * every caller gets fresh instances.
 */
using System.Collections.Generic;
using PriveZa.Analytics;

namespace StickCricket.View.Analytics
{
    public class AnalyticsFactory
    {
         public static List<IAnalyticsManager> Create()
        {
            List<IAnalyticsManager> analyticsUtility = new List<IAnalyticsManager>();
            analyticsUtility.Add(new FlurryAnalyticsManager());
            analyticsUtility.Add(new FirebaseAnalyticsManager());
            return analyticsUtility;
        }
    }
}
