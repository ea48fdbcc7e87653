using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random helpers on UnityEngine.Random, so a seeded run repeats.
/// </summary>
public static class RandomUtils
{
    /// <summary>
    /// Picks an index with probability weight / total. Zero weights are never picked unless all
    /// are zero, when the last index is returned.
    /// </summary>
    public static int WeightedRandom(float[] weights)
    {
        float total = 0f;
        foreach (float w in weights)
        {
            total += w;
        }
        float r = Random.Range(0f, total);
        float cumulative = 0f;
        for (int i = 0; i < weights.Length; i++)
        {
            cumulative += weights[i];
            if (weights[i] > 0f && r < cumulative)
            {
                return i;
            }
        }
        // r can equal the total (Random.Range's float max is inclusive): the last positive weight.
        for (int i = weights.Length - 1; i >= 0; i--)
        {
            if (weights[i] > 0f)
            {
                return i;
            }
        }
        return weights.Length - 1;
    }

    /// <summary>
    /// Fisher-Yates shuffle in place.
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
