/*
 * Holds furniture layout data serialized on a prefab component and serves it through a static
 * singleton. Init loads and instantiates that prefab once, and GetDimensionsList and GetPartsData
 * read through the instance, so Init must run before either. The data is nested: data_set is
 * indexed by furniture type, each DataSet lists PartsData by id, and each PartsData has four
 * PartsList entries indexed by a direction value. Each PartsList groups sprite parts, regions,
 * spots, lights and one touch collider.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Data;

public class FurnitureData : MonoBehaviour {
  // 照明部品
  [Serializable]
  public class LightParts {
    public Sprite sprite;
    public Vector2 pos;
    public Vector2 size;
    public Color color;
    public float lightup_alpha;
    public LightParts() {}
    public LightParts(Sprite sprite, Vector2 pos, Vector2 size, Color color, float lightup_alpha) {
      this.sprite = sprite;
      this.pos = pos;
      this.size = size;
      this.color = color;
      this.lightup_alpha = lightup_alpha;
    }
  }
  // 座標部品
  [Serializable]
  public class RegionParts {
    public Vector2 pos;
    public Vector2 offset;
    public Vector2 size;
    public RegionParts() {}
    public RegionParts(Vector2 pos, Vector2 offset, Vector2 size) {
      this.pos = pos;
      this.offset = offset;
      this.size = size;
    }
  }
  // タッチ判定用コライダー
  [Serializable]
  public class TouchCollider {
    public bool use;
    public RegionParts region = new RegionParts();
    /// <summary>
    /// The parameterless constructor leaves the collider off (use false), so GetDimensionsList
    /// skips entries whose collider was built this way; the three-vector constructor turns it on.
    /// </summary>
    public TouchCollider() {
      use = false;
      region = new RegionParts();
    }
    public TouchCollider(Vector2 pos, Vector2 offset, Vector2 size) {
      use = true;
      region = new RegionParts(pos, offset, size);
    }
  }
  // 座標に設定する場所
  [Serializable]
  public class RegionSpot {
    [Serializable]
    public class Node {
      public RouteAction action;
      public Target.Purpose purpose = Target.Purpose.None;
      public Node() {}
      public Node(Target.Purpose purpose, RouteAction action) {
        this.purpose = purpose;
        this.action = action;
      }
    }
    public bool unuse_collider;
    public int relation_id;
    public RouteNode.Motion motion = RouteNode.Motion.None;
    public RegionParts region;
    public List<Node> nodes = new List<Node>();
    public RegionSpot() {}
    /// <summary>
    /// Offset and size default to zero vectors, so a spot can be given by its position alone.
    /// </summary>
    public RegionSpot(bool unuse_collider, RouteNode.Motion motion, int relation_id, Vector2 pos, Vector2 offset = new Vector2(), Vector2 size = new Vector2()) {
      this.unuse_collider = unuse_collider;
      this.motion = motion;
      this.region = new RegionParts(pos, offset, size);
      this.relation_id = relation_id;
    }
  }
  // 家具を構成する部品
  [Serializable]
  public class Parts {
    public FurnitureParts.SortType type = FurnitureParts.SortType.None;
    /// <summary>
    /// -1 is the default when no relation is set; FurnitureParts.Set copies this value onto the
    /// scene object.
    /// </summary>
    public int relation_id = -1;
    public Sprite sprite;
    public Vector2 pos;
    public int euler_z;
    public bool flipX;
    public bool flipY;
    public int order_in_layer;
    public SpriteDrawMode draw_mode;
    public Vector2 size;
    public Color color;
    public Parts() {}
    public Parts(int relation_id, FurnitureParts.SortType type, Sprite sprite, Vector2 pos, int euler_z, bool flipX, bool flipY, int order_in_layer, SpriteDrawMode draw_mode, Vector2 size, Color color) {
      this.relation_id = relation_id;
      this.type = type;
      this.sprite = sprite;
      this.pos = pos;
      this.euler_z = euler_z;
      this.flipX = flipX;
      this.flipY = flipY;
      this.order_in_layer = order_in_layer;
      this.draw_mode = draw_mode;
      this.size = size;
      this.color = color;
    }
  }
  [Serializable]
  public class PartsList {
    public bool reg;
    public List<Parts> list = new List<Parts>();
    public List<RegionParts> region_list = new List<RegionParts>();
    public List<RegionSpot> spots = new List<RegionSpot>();
    public List<LightParts> light_list = new List<LightParts>();
    public TouchCollider touch_collider = new TouchCollider();
    public PartsList() {}
    /// <summary>
    /// Resets the set to its empty state; the touch collider is replaced by a fresh one with use
    /// false rather than kept.
    /// </summary>
    public void Delete() {
      reg = false;
      list.Clear();
      region_list.Clear();
      spots.Clear();
      light_list.Clear();
      touch_collider = new TouchCollider();
    }
  }
  [Serializable]
  public class PartsData {
    public Furniture.Dimensions width = Furniture.Dimensions.S, height = Furniture.Dimensions.S;
    public float ui_pos_y;
    public Entity.Dir ui_dir;
    public Target.Purpose default_purpose = Target.Purpose.None;
    /// <summary>
    /// Indexed by (int)ui_dir in GetDimensionsList, so a direction value must fall in 0–3.
    /// </summary>
    public PartsList[] set = new PartsList[4];
    public PartsData() {}
  }
  [Serializable]
  public class DataSet {
    public List<PartsData> data = new List<PartsData>();
    public DataSet() {}
  }
  /// <summary>
  /// Ten slots, indexed by (int)Furniture.Type in GetPartsData and walked in order by
  /// GetDimensionsList.
  /// </summary>
  public DataSet[] data_set = new DataSet[10];
  private static FurnitureData instance;
  /// <summary>
  /// The null check makes later calls do nothing; the name is reset to the prefab's name because
  /// Instantiate appends "(Clone)", and DontDestroyOnLoad keeps the instance alive across scene
  /// loads.
  /// </summary>
  public static void Init() {
    if(instance == null) {
      var data = (GameObject)Resources.Load("Prefab/Data/FurnitureData");
      instance = Instantiate(data).GetComponent<FurnitureData>();
      instance.name = data.name;
      DontDestroyOnLoad(instance.gameObject);
    }
  }
  // 衝突判定用のマスを作成
  public static List<List<DimensionsMeta>> GetDimensionsList() {
    var total = new List<List<DimensionsMeta>>();
    for(int i = 0; i < instance.data_set.Length;  i++) {
      var list = new List<DimensionsMeta>();
      for(int idx = 0; idx < instance.data_set[i].data.Count; idx++) {
        var parts_data = instance.data_set[i].data[idx];
        // Only the collider of the set for the entry's ui_dir is checked; colliders in the other
        // three sets are ignored here.
        var collider = parts_data.set[(int)parts_data.ui_dir].touch_collider;
        if(!collider.use) continue;
        // idx is the entry's position in the data list, not in this list, so GetPartsData(type,
        // idx) still finds the right entry after skips and sorting.
        list.Add(new DimensionsMeta(
          idx,
          parts_data.width,
          parts_data.height,
          collider.region.size.x
        ));
      }
      // collider.width で小さい順（昇順）にする
      list.Sort((a, b) => a.collider_width - b.collider_width);
      total.Add(list);
    }
    return total;
  }
  /// <summary>
  /// No range check: an out-of-range type or id throws from the array or List indexer.
  /// </summary>
  public static PartsData GetPartsData(Furniture.Type type, int id) {
    return instance.data_set[(int)type].data[id];
  }
}
