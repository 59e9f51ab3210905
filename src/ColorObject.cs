/*
 * Tints its object's SpriteRenderer; type says which area colour applies.
 */
using UnityEngine;

public class ColorObject : MonoBehaviour {
  // AreaData.color の添字
  public enum Type {
    Main,
    Sub,
    Max,
  }
  public Type type;

  public void Init(Color color) {
    GetComponent<SpriteRenderer>().color = color;
  }
}
