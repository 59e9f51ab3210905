// Stand-in for the Unity engine: prefab assets read from Resources/<path>.json beside the program.
using System.Collections.Generic;
namespace UnityEngine;

public static class Resources {
  static readonly Dictionary<string, GameObject> assets = new();

  public static Object Load(string path) {
    if (!assets.TryGetValue(path, out var g) && (g = Prefab.Build(path)) is not null) {
      g.prefab = path;
      assets[path] = g;
    }
    return g;
  }

  public static T Load<T>(string path) where T : Object => Load(path) as T;
}
