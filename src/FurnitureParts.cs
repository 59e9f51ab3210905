/*
 * A furniture piece that groups itself with its child pieces so sorting order can be assigned to
 * the whole group. SetList collects this object (if it has a Renderer) and each direct child
 * FurnitureParts, marks the children as Child with the same relation_id, and sorts the list by
 * current sortingOrder. SetOrderInLayer and LastOrderInLayer then work on that list. Set applies a
 * FurnitureData.Parts record, and the getters read the same values back, each calling SetRenderer
 * first so components are fetched lazily.
 */
using System.Collections.Generic;
using UnityEngine;

public class FurnitureParts : SortObject {
  public enum SortType {
    None = -1,
    Parent,
    Child,
    Shadow,
    Max,
  }
  /// <summary>
  /// When true no SpriteRenderer is fetched, so Set skips all sprite fields and only the Renderer's
  /// sorting order is applied.
  /// </summary>
  public bool particle;
  public int relation_id = -1;
  public SortType type = SortType.None;
  [HideInInspector]
  public List<FurnitureParts> list = new List<FurnitureParts>();
  private SpriteRenderer sr;
  private Renderer renderer;
  public void SetList(int relation_id) {
    this.relation_id = relation_id;
    SetRenderer();
    list.Clear();
    if(renderer != null) {
      list.Add(this);
    }
    // Iterating a Transform visits direct children only; grandchildren are not collected.
    foreach(Transform obj in transform) {
      var furniture = obj.GetComponent<FurnitureParts>();
      if(furniture != null) {
        furniture.relation_id = relation_id;
        furniture.type = SortType.Child;
        furniture.SetRenderer();
        list.Add(furniture);
      }
    }
    // Ascending order puts the bottom-most part first and the topmost last, which LastOrderInLayer
    // and SetOrderInLayer rely on.
    list.Sort((a, b) =>
    a.renderer.sortingOrder - b.renderer.sortingOrder
    );
  }
  private void SetRenderer() {
    if(particle == false
    && sr == null) {
      sr = GetComponent<SpriteRenderer>();
    }
    if(renderer == null) {
      renderer = GetComponent<Renderer>();
    }
  }
  public void Set(FurnitureData.Parts parts) {
    SetRenderer();
    relation_id = parts.relation_id;
    type = parts.type;
    Utils.SetPosition(this.transform, parts.pos);
    transform.localEulerAngles = new Vector3(0f, 0f, parts.euler_z);
    if(!particle) {
      sr.sprite = parts.sprite;
      sr.flipX = parts.flipX;
      sr.flipY = parts.flipY;
      sr.drawMode = parts.draw_mode;
      sr.size = parts.size;
      sr.color = parts.color;
    }
    renderer.sortingOrder = parts.order_in_layer;
  }
  public Renderer Renderer() {
    return renderer;
  }
  public int GetOrderInLayer() {
    SetRenderer();
    return renderer.sortingOrder;
  }
  public Sprite GetSprite() {
    SetRenderer();
    return sr.sprite;
  }
  public int GetEulerZ() {
    return (int)transform.localEulerAngles.z;
  }
  public SpriteDrawMode GetDrawMode() {
    SetRenderer();
    return sr.drawMode;
  }
  public Vector2 GetSpriteSize() {
    SetRenderer();
    return sr.size;
  }
  public bool GetFlipX() {
    SetRenderer();
    return sr.flipX;
  }
  public bool GetFlipY() {
    SetRenderer();
    return sr.flipY;
  }
  public Color GetColor() {
    SetRenderer();
    return sr.color;
  }
  public SpriteRenderer GetSpriteRenderer() {
    SetRenderer();
    return sr;
  }
  public void SetVisibility(bool visibility) {
    foreach(var parts in list) {
      parts.sr.enabled = visibility;
    }
  }
  // リスト内でゲームオブジェクトがあるもののうち
  // 一番最後のもののオーダーを返す
  public override int LastOrderInLayer() {
    // Needs a non-empty, sorted list from SetList.
    return list[list.Count - 1].renderer.sortingOrder;
  }
  // リスト内のオーダーを新たに振り直す
  // 下から順番に設定
  public override int SetOrderInLayer(int order_in_layer) {
    // A Parent renumbers its list consecutively from the given start: three parts starting at 10
    // get 10, 11, 12 and 13 is returned as the next free order. A Shadow sets only itself and
    // returns the value unchanged; Child and None change nothing.
    if(type == SortType.Parent) {
      foreach(var parts in list) {
        parts.renderer.sortingOrder = order_in_layer++;
      }
    } else if(type == SortType.Shadow) {
      renderer.sortingOrder = order_in_layer;
    }
    return order_in_layer;
  }
  /// <summary>
  /// Applies layer, mask and optional material to this object's sprite, then repeats for the other
  /// list entries, skipping disabled components and itself to avoid endless recursion.
  /// </summary>
  public void CustomMask(SpriteMaskInteraction mask, int layer, MaterialData.Type material_type) {
    if(sr != null) {
      sr.gameObject.layer = layer;
      sr.maskInteraction = mask;
      if(material_type != MaterialData.Type.None) {
        MaterialData.SetMaterial(material_type, sr);
      }
    }
    foreach(var parts in list) {
      if(parts.enabled == false) continue;
      if(parts == this) continue;
      parts.CustomMask(mask, layer, material_type);
    }
  }
}
