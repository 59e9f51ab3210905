// Stand-in for the Unity engine: the host's frame; Start once, then Update, on the scene's behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine;

public static class Engine {
  static readonly Dictionary<(Type, string), MethodInfo> methods = new();

  /// <summary>
  /// Only Start and Update are called here; Unity also runs Awake, OnEnable, FixedUpdate,
  /// LateUpdate and more.
  /// </summary>
  public static void Step(float deltaTime) {
    Time.deltaTime = deltaTime;
    var list = new List<Behaviour>();
    foreach (var r in GameObject.roots.ToArray()) Collect(r, list);
    foreach (var b in list) if (!b.started && b.Live) { b.started = true; Call(b, "Start"); }
    foreach (var b in list) if (b.Live) Call(b, "Update");
  }

  static void Collect(GameObject g, List<Behaviour> list) {
    if (!g.activeSelf) return;
    foreach (var c in g.components) if (c is Behaviour b && b.enabled) list.Add(b);
    foreach (Transform t in g.transform) Collect(t.gameObject, list);
  }

  static void Call(Behaviour b, string name) {
    var key = (b.GetType(), name);
    if (!methods.TryGetValue(key, out var m)) {
      for (var t = key.Item1; m is null && t is not null; t = t.BaseType)
        m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
      methods[key] = m;
    }
    m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
  }
}
