// Stand-in for the Unity engine: float helpers.
using System;
namespace UnityEngine;

public static class Mathf {
  public static float Ceil(float f) => MathF.Ceiling(f);
}
