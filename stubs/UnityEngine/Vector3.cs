// Stand-in for the Unity engine: a 3D vector.
using System;
namespace UnityEngine;

[Serializable]
public struct Vector3 {
  public float x, y, z;
  public Vector3(float x, float y) : this(x, y, 0) {}
  public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
  public static Vector3 zero => default;

  public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
  public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
  public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
  public static Vector3 operator *(float d, Vector3 a) => a * d;
  public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
  public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);

  /// <summary>
  /// Unity rounds to fixed decimals, while this stub prints each float in full.
  /// </summary>
  public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
}
