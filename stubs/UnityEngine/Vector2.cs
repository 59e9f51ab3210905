// Stand-in for the Unity engine: a 2D vector.
using System;
namespace UnityEngine;

[Serializable]
public struct Vector2 {
  public float x, y;
  public Vector2(float x, float y) { this.x = x; this.y = y; }
  public static Vector2 zero => default;

  public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
  public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
  public static Vector2 operator -(Vector2 a) => new(-a.x, -a.y);
  public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
  public static Vector2 operator *(float d, Vector2 a) => a * d;
  public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
  public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);

  public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

  public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDelta) {
    var d = Distance(current, target);
    return d <= maxDelta || d == 0 ? target : current + (target - current) / d * maxDelta;
  }

  /// <summary>
  /// Unity rounds each part to fixed decimals, while this stub prints full precision.
  /// </summary>
  public override string ToString() => FormattableString.Invariant($"({x}, {y})");
}
