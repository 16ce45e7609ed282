/*
 * Wraps one shared System.Random for integer, float and collection-item draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tech.General
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int NextInt(int maxExclusive)
        {
            return _random.Next(maxExclusive);
        }

        public static int NextInt(int minInclusive, int maxExclusive)
        {
            // For example, min 5 and max 8 give Next(3) plus 5, so 5 to 7.
            return _random.Next(maxExclusive - minInclusive) + minInclusive;
        }

        public static float NextFloat(float minInclusive, float maxExclusive)
        {
            // NextDouble lies in [0,1), which is a valid Lerp factor; a min above max makes Lerp
            // throw.
            return Maths.Lerp(minInclusive, maxExclusive, (float) _random.NextDouble());
        }

        public static T RandomItem<T>(this IEnumerable<T> items, List<T> excludedItems = null)
        {
            List<T> itemList = new List<T>(items);

            if (excludedItems != null)
            {
                for (int i = 0; i < excludedItems.Count; i++)
                {
                    // Removes one matching copy per excluded entry; if no items remain, the
                    // indexing below throws.
                    itemList.Remove(excludedItems[i]);
                }
            }

            return itemList[NextInt(itemList.Count)];
        }
    }
}
