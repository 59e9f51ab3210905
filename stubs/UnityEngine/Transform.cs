// Stand-in for the Unity engine: position, scale and angles in a parent/child tree (no rotation math).
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine;

public class Transform : Component, IEnumerable {
  readonly List<Transform> children = new();
  Vector3 euler;
  public Vector3 localPosition;
  public Vector3 localScale = new(1, 1, 1);
  public Transform parent { get; private set; }
  internal Transform() {}

  public int childCount => children.Count;
  public Transform GetChild(int index) => children[index];
  public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

  static float Wrap(float a) => (a % 360 + 360) % 360;
  public Vector3 localEulerAngles {
    get => euler;
    set => euler = new(Wrap(value.x), Wrap(value.y), Wrap(value.z));
  }

  public Vector3 position {
    get => parent is null ? localPosition : parent.TransformPoint(localPosition);
    set => localPosition = parent is null ? value : parent.Inverse(value);
  }

  /// <summary>
  /// Unity also applies each ancestor's rotation, but this stub applies only scale and offset.
  /// </summary>
  public Vector3 TransformPoint(Vector3 p) {
    p = new(p.x * localScale.x + localPosition.x, p.y * localScale.y + localPosition.y, p.z * localScale.z + localPosition.z);
    return parent is null ? p : parent.TransformPoint(p);
  }

  Vector3 Inverse(Vector3 p) {
    if (parent is not null) p = parent.Inverse(p);
    return new((p.x - localPosition.x) / localScale.x, (p.y - localPosition.y) / localScale.y, (p.z - localPosition.z) / localScale.z);
  }

  public void SetParent(Transform p) => SetParent(p, true);

  public void SetParent(Transform p, bool worldPositionStays) {
    var world = position;
    Detach();
    parent = p;
    if (p is null) GameObject.roots.Add(gameObject); else p.children.Add(this);
    if (worldPositionStays) position = world;
  }

  internal void Detach() {
    if (parent is null) GameObject.roots.Remove(gameObject); else parent.children.Remove(this);
    parent = null;
  }

  public Transform Find(string path) {
    var t = this;
    foreach (var n in path.Split('/')) if ((t = t.children.Find(c => c.name == n)) is null) return null;
    return t;
  }
}
