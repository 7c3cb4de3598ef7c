// Stand-in for Unity's Random (UnityEngine): static random numbers from one System.Random.
using System;

namespace UnityEngine;

public static class Random
{
    static readonly System.Random rng = new System.Random();

    /// <summary>A float in [0, 1], both ends included.</summary>
    public static float value => (float)(rng.Next(0, 0x1000001) / (double)0x1000000);

    /// <summary>A float in [min, max], both ends included.</summary>
    public static float Range(float min, float max) => min + (max - min) * value;

    /// <summary>An int in [min, max): max is excluded unless it equals min; with max &lt; min the result is in (max, min].</summary>
    public static int Range(int min, int max)
    {
        if (min == max) return min;
        return min < max ? rng.Next(min, max) : min - rng.Next(0, min - max);
    }

    [Obsolete("Use Random.Range instead")]
    public static float RandomRange(float min, float max) => Range(min, max);

    /// <summary>A point inside (or on) the sphere of radius 1.</summary>
    public static Vector3 insideUnitSphere
    {
        get
        {
            while (true)
            {
                var p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                if (p.sqrMagnitude <= 1f) return p;
            }
        }
    }
}
