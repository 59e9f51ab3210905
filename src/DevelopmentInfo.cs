/*
 * Shows the development notice sprite for a language under a parent until Remove destroys it.
 */
using UnityEngine;

// 開発中のお知らせ
public class DevelopmentInfo {
  public GameObject obj;

  public DevelopmentInfo(Transform parent, Data.eLang lang) {
    obj = Utils.Load("Prefab/UI/DevelopmentInfo", parent);
    obj.GetComponent<SpriteRenderer>().sprite = SpriteCommon.GetDevelopmentText(lang);
  }
  public void Remove() {
    Object.Destroy(obj);
  }
}
