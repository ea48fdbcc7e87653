using BrataRen.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GGExtenstions
{
    /// <summary>
    /// An empty list returns default(T), and a null list throws on Count.
    /// </summary>
    public static T RandomItem<T>(this List<T> items)
    {
        var itemsCount = items.Count;
        if (itemsCount < 1)
        {
            return default;
        }

        // With three items, values under 0.25 pick 0, values over 0.75 pick 2, and the rest pick
        // 1.
        return items[Mathf.RoundToInt(Random.value * (itemsCount - 1))];
    }

    public static T RandomItem<T>(params T[] items)
    {
        return RandomItem(items.ToList());
    }
}
