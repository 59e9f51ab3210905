// Stand-in for the Unity engine: a colour with public fields, so save data serializes.
using System;
namespace UnityEngine;

[Serializable]
public struct Color {
  public float r, g, b, a;
  public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
  public static readonly Color white = new(1, 1, 1), red = new(1, 0, 0);
}
