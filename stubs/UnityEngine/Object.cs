// Stand-in for the Unity engine: base of every engine object; a destroyed one compares equal to null.
using System;
namespace UnityEngine;

public class Object {
  internal bool destroyed;
  public virtual string name { get; set; }

  static bool Dead(Object o) => o is null || o.destroyed;
  public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
  public static bool operator !=(Object a, Object b) => !(a == b);
  public override bool Equals(object o) => o is Object x ? this == x : o is null && destroyed;
  public override int GetHashCode() => base.GetHashCode();

  public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

  public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
    var go = original as GameObject ?? (original as Component)?.gameObject;
    // Unity clones any object, while this stub only clones prefabs from Resources.Load.
    if (go?.prefab is null) throw new NotSupportedException("Instantiate takes a prefab from Resources.Load");
    var copy = Prefab.Build(go.prefab);
    copy.name = go.name + "(Clone)";
    copy.transform.SetParent(parent, worldPositionStays);
    return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
  }

  /// <summary>
  /// Unity destroys at frame end, while this stub destroys at once.
  /// </summary>
  public static void Destroy(Object o) {
    if (o == null || o is Transform) return;
    if (o is GameObject g) { g.transform.Detach(); g.Kill(); return; }
    if (o is Component c) c.gameObject.components.Remove(c);
    o.destroyed = true;
  }

  public static void DestroyImmediate(Object o) => Destroy(o);
  public static void DontDestroyOnLoad(Object o) {}
}
