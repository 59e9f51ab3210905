// Stand-in for the Unity engine: an object in the scene holding components.
using System;
using System.Collections.Generic;
namespace UnityEngine;

public class GameObject : Object {
  internal static readonly List<GameObject> roots = new();
  internal static bool building;
  internal string prefab;
  internal readonly List<Component> components = new();
  public Transform transform { get; }
  public int layer;
  public bool activeSelf { get; private set; } = true;

  public GameObject(string name) {
    this.name = name;
    transform = new Transform { gameObject = this };
    components.Add(transform);
    if (!building) roots.Add(this);
  }

  /// <summary>
  /// Unity also calls OnEnable or OnDisable here; this stub only sets the flag.
  /// </summary>
  public void SetActive(bool value) => activeSelf = value;

  internal bool Active {
    get {
      for (var t = transform; ; t = t.parent) {
        if (!t.gameObject.activeSelf) return false;
        if (t.parent is null) return roots.Contains(t.gameObject);
      }
    }
  }

  internal void Kill() {
    destroyed = true;
    foreach (var c in components) c.destroyed = true;
    foreach (Transform t in transform) t.gameObject.Kill();
  }

  public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
  public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

  Component InChildren(Type type) {
    var c = GetComponent(type);
    foreach (Transform t in transform) c ??= t.gameObject.InChildren(type);
    return c;
  }
  public T GetComponentInChildren<T>() => (T)(object)InChildren(typeof(T));

  /// <summary>
  /// Unity runs Awake on the added component at once; this stub only attaches it.
  /// </summary>
  public Component AddComponent(Type type) {
    var c = (Component)Activator.CreateInstance(type, true);
    c.gameObject = this;
    components.Add(c);
    return c;
  }
  public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
}
