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

        // The integer overload of Random.Range excludes the max, so each index is equally likely.
        return items[Random.Range(0, itemsCount)];
    }

    public static T RandomItem<T>(params T[] items)
    {
        return RandomItem(items.ToList());
    }
}
