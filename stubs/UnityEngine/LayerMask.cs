// Stand-in for the Unity engine: fixed layer numbers (built-in names plus the project's layers).
namespace UnityEngine;

public static class LayerMask {
  public static int NameToLayer(string layerName) => layerName switch {
    "Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5,
    "Field" => 8, "Sub Contents" => 9, _ => -1
  };
}
