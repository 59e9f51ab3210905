/*
 * Gives a renderer a new, empty material named after the type.
 */
using UnityEngine;

public class MaterialData {
  public enum Type {
    None,
  }
  public static void SetMaterial(Type type, SpriteRenderer sr) {
    sr.material = new Material { name = type.ToString() };
  }
}
