/*
 * Small shared helpers for animation, positioning, logging, prefab loading, gathering components,
 * colour alpha and rounding.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Utils {
  public static void Play(Animator animator, string name, float time, float speed = 1f) {
    animator.Play(name, 0, time);
    animator.speed = speed;
  }
  public static void SetPosition(Transform transform, Vector2 pos) {
    transform.localPosition = new Vector3(pos.x, pos.y, transform.localPosition.z);
  }
  public static void Log(string message) {
    Debug.Log(message);
  }
  public static void Error(string message) {
    Debug.LogError(message);
  }
  public static GameObject Load(string path, Transform parent) {
    var prefab = (GameObject)Resources.Load(path);
    // The instance takes the prefab's values as local ones under parent; renaming drops Unity's
    // (Clone) suffix, so Find paths can use the prefab's name.
    var obj = Object.Instantiate(prefab, parent, false);
    obj.name = prefab.name;
    return obj;
  }
  // 子孫から T を全て集める
  public static void SetList<T>(Transform transform, List<T> list) where T : Component {
    foreach(Transform child in transform) {
      var t = child.GetComponent<T>();
      if(t != null) {
        list.Add(t);
      }
      // Recurses after each child, so the list comes out depth first in hierarchy order, and it is
      // added to, never cleared.
      SetList(child, list);
    }
  }
  public static Color Alpha(Color color, float a) {
    return new Color(color.r, color.g, color.b, a);
  }
  // 小数第3位まで切り上げ (decimal は float の有効桁で丸めるので 0.018000001 は 0.018 のまま)
  public static float Ceil3rd(float v) {
    // Rounds up toward positive infinity: 1.2341 gives 1234.1, then 1235, then 1.235; -1.2345
    // gives -1.234.
    return (float)(System.Math.Ceiling((decimal)v * 1000m) / 1000m);
  }
}
