/*
 * Keeps a static list of pinned objects. Adding one places it at once, and Manager.Update
 * repositions each one every frame until RemoveFixPos takes it out.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FixUI {
  // カメラからの位置に毎フレーム固定する
  public static class FixUI {
    private static List<FixPos> list = new List<FixPos>();

    public static void AddFixPos(FixPos fix_pos) {
      list.Add(fix_pos);
      fix_pos.Fix();
    }
    public static void RemoveFixPos(FixPos fix_pos) {
      list.Remove(fix_pos);
    }
    public static void Update() {
      foreach(var fix_pos in list) {
        fix_pos.Fix();
      }
    }
  }
}
