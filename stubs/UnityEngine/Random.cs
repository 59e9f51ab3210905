// Stand-in for the Unity engine: random ranges.
namespace UnityEngine;

public static class Random {
  static readonly System.Random rng = new();
  public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
}
