/*
 * The base for characters: a facing direction, with right mapped to left for art lookups.
 */
using UnityEngine;

public class Entity : MonoBehaviour {
  public enum Dir {
    Down,
    Up,
    Left,
    Right,
  }
  public Dir dir;
  // 右向きは左向きの絵を反転して使う
  public static Dir ConvertDir(Dir dir) {
    return dir == Dir.Right ? Dir.Left : dir;
  }
}
