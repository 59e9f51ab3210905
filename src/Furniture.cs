/*
 * A furniture piece on a field. SetSortList splits the FurnitureParts below it into parents, whose
 * children are ordered together, and shadows. FieldMask then makes both lists show only inside the
 * field's mask, and a child named region carries the touch area.
 */
using System.Collections.Generic;
using UnityEngine;

public class Furniture : MonoBehaviour {
  public enum Type {
    None = -1,
    Shower,
    Bed,
    Max,
  }
  public enum Dimensions {
    S,
  }
  public Field field;
  public Type type = Type.None;
  public int id;
  public List<FurnitureParts> sort_targets = new List<FurnitureParts>();
  public List<FurnitureParts> shadows = new List<FurnitureParts>();

  public void Init(Field field, Type type, int id) {
    this.field = field;
    this.type = type;
    this.id = id;
  }
  // 親の部品は子をまとめて並べ替える
  public void SetSortList() {
    var parts = new List<FurnitureParts>();
    Utils.SetList(transform, parts);
    // Clearing first stops repeated calls from adding parts twice; parts of any other sort type go
    // into neither list.
    sort_targets.Clear();
    shadows.Clear();
    foreach(var p in parts) {
      if(p.type == FurnitureParts.SortType.Parent) {
        p.SetList(p.relation_id);
        sort_targets.Add(p);
      } else if(p.type == FurnitureParts.SortType.Shadow) {
        p.SetList(p.relation_id);
        shadows.Add(p);
      }
    }
  }
  public void SetRegion(bool use) {
    transform.Find("region").gameObject.SetActive(use);
  }
  public void SetRegionEnabled(bool enabled) {
    transform.Find("region").GetComponent<TouchEvent>().SetEnabled(enabled);
  }
  public void FieldMask(MaterialData.Type material_type) {
    // Acts only on parts found by an earlier SetSortList; before that both lists are empty.
    foreach(var p in sort_targets) {
      p.CustomMask(SpriteMaskInteraction.VisibleInsideMask, LayerMask.NameToLayer("Field"), material_type);
    }
    foreach(var p in shadows) {
      p.CustomMask(SpriteMaskInteraction.VisibleInsideMask, LayerMask.NameToLayer("Field"), material_type);
    }
  }
}
