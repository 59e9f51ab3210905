/*
 * Part of a field, typed so Field.GetTerritory can find it; GetBg returns its child named bg.
 */
using UnityEngine;

public class Territory : MonoBehaviour {
  public enum Type {
    Background,
    FieldOutside,
  }
  public Type type;

  public GameObject GetBg() {
    return transform.Find("bg").gameObject;
  }
  // 目的ごとの場所は目的の名前の子オブジェクト
  public Transform GetSpot(Target.Purpose purpose) {
    return transform.Find(purpose.ToString());
  }
}
