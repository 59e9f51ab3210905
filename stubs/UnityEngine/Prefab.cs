// Stand-in for the Unity engine: builds a GameObject tree from a prefab JSON file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
namespace UnityEngine;

static class Prefab {
  static readonly Dictionary<string, Type> types = new();
  static int scanned;

  internal static GameObject Build(string path) {
    var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
    if (!File.Exists(file)) return null;
    using var doc = JsonDocument.Parse(File.ReadAllText(file));
    var sets = new List<(Component, JsonElement)>();
    var was = GameObject.building;
    GameObject.building = true;
    GameObject root;
    try { root = Tree(Path.GetFileName(path), doc.RootElement, null, sets); } finally { GameObject.building = was; }
    foreach (var (c, e) in sets) foreach (var p in e.EnumerateObject()) Set(c, p.Name, p.Value, c.gameObject);
    return root;
  }

  static GameObject Tree(string name, JsonElement e, Transform parent, List<(Component, JsonElement)> sets) {
    var go = new GameObject(name);
    if (parent is not null) go.transform.SetParent(parent, false);
    foreach (var p in e.EnumerateObject()) {
      var t = ComponentType(p.Name);
      if (t is null) Tree(p.Name, p.Value, go.transform, sets);
      else sets.Add((t == typeof(Transform) ? go.transform : go.AddComponent(t), p.Value));
    }
    return go;
  }

  static Type ComponentType(string name) {
    var all = AppDomain.CurrentDomain.GetAssemblies();
    if (all.Length != scanned) {
      scanned = all.Length;
      foreach (var t in all.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
        .SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(Component)))) types.TryAdd(t.Name, t);
    }
    return types.GetValueOrDefault(name);
  }

  static void Set(object target, string name, JsonElement v, GameObject holder) {
    var type = target.GetType();
    var f = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
    var p = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
    if (f is not null) f.SetValue(target, Convert(v, f.FieldType, holder));
    else if (p?.CanWrite == true) p.SetValue(target, Convert(v, p.PropertyType, holder));
    else throw new InvalidDataException($"{type.Name} has no public member {name}");
  }

  static object Convert(JsonElement v, Type t, GameObject holder) {
    if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
    if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
    if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color)) {
      var n = v.EnumerateArray().Select(x => x.GetSingle()).Append(0).ToArray();
      return t == typeof(Vector2) ? new Vector2(n[0], n[1]) : t == typeof(Vector3) ? new Vector3(n[0], n[1], n[2])
        : new Color(n[0], n[1], n[2], n.Length > 4 ? n[3] : 1);
    }
    if (typeof(Object).IsAssignableFrom(t) && v.ValueKind == JsonValueKind.String) {
      var s = v.GetString();
      if (t != typeof(GameObject) && !t.IsSubclassOf(typeof(Component))) {
        var o = (Object)Activator.CreateInstance(t);
        o.name = s;
        return o;
      }
      var go = s == "" ? holder : holder.transform.Find(s)?.gameObject;
      if (go is null) throw new InvalidDataException($"{holder.name} has no child {s}");
      return t == typeof(GameObject) ? go : go.GetComponent(t);
    }
    if (t.IsArray) {
      var items = v.EnumerateArray().Select(x => Convert(x, t.GetElementType(), holder)).ToArray();
      var a = Array.CreateInstance(t.GetElementType(), items.Length);
      for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
      return a;
    }
    if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
      var l = (IList)Activator.CreateInstance(t);
      foreach (var x in v.EnumerateArray()) l.Add(Convert(x, t.GetGenericArguments()[0], holder));
      return l;
    }
    if (v.ValueKind == JsonValueKind.Object) {
      var o = Activator.CreateInstance(t);
      foreach (var p in v.EnumerateObject()) Set(o, p.Name, p.Value, holder);
      return o;
    }
    object prim = v.ValueKind switch { JsonValueKind.String => v.GetString(), JsonValueKind.Number => v.GetDouble(), _ => v.GetBoolean() };
    return System.Convert.ChangeType(prim, t, CultureInfo.InvariantCulture);
  }
}
