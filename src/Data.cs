/*
 * The save data, kept as JSON in data.json under Application.persistentDataPath through
 * JsonUtility. Load reads that file or builds a fresh save. The setters change only the object in
 * memory until Save writes it back. The nested types hold per-area reg and colours, per-worker
 * clothes and furniture dimensions.
 */
using System.IO;
using UnityEngine;

[System.Serializable]
public class Data {
  public enum eLang {
    JAPANESE,
    ENGLISH,
    CHINESE,
    Max,
  }
  public enum eFoodType {
    APPLE,
    BANANA,
    GRAPE,
    FISH,
    MUSHROOM,
    Max,
  }
  public enum ePlace {
    WORK_AREA,
    VILLA_AREA,
  }
  [System.Serializable]
  public class AreaData {
    public enum eArea {
      STREET,
      WOODS,
      SEASIDE,
      MOUNTAIN,
      ISLAND,
      Max,
    }
    public int reg;
    public Color[] color = { Color.white, Color.white };
  }
  public class MissionData {
    public enum CategoryType {
      Max,
    }
  }
  public class DimensionsMeta {
    public int idx;
    public Furniture.Dimensions width, height;
    public int collider_width;
    public DimensionsMeta(int idx, Furniture.Dimensions width, Furniture.Dimensions height, float collider_width) {
      this.idx = idx;
      this.width = width;
      this.height = height;
      // Stored as whole hundredths, with halves rounded to even: 0.125 gives 12.5 and then 12,
      // while 0.5 gives 50.
      this.collider_width = (int)System.Math.Round(collider_width * 100f);
    }
  }
  [System.Serializable]
  public class WorkerData {
    public Clothes.Set clothes = new Clothes.Set();
  }
  public eLang lang;
  public int coin;
  public int main_id;
  public WorkerData[] worker = { new WorkerData() };
  /// <summary>
  /// A new Data holds nulls here until Load's fresh path creates each AreaData; loading a file
  /// fills it from the JSON instead.
  /// </summary>
  public AreaData[] store_data = new AreaData[(int)AreaData.eArea.Max];
  public AreaData villa_data = new AreaData();
  public ePlace main_place;
  public AreaData.eArea main_area;
  public eFoodType popular_food;
  public bool opening;
  public int[] stock = new int[(int)eFoodType.Max];

  private static string FilePath() {
    return Path.Combine(Application.persistentDataPath, "data.json");
  }
  // 2つしかないテキストは日本語以外を英語にする
  public static eLang ConvertLang(eLang lang) {
    return lang == eLang.JAPANESE ? eLang.JAPANESE : eLang.ENGLISH;
  }
  public static Data Load() {
    if(File.Exists(FilePath())) {
      return JsonUtility.FromJson<Data>(File.ReadAllText(FilePath()));
    }
    var data = new Data();
    for(int i = 0; i < data.store_data.Length; i++) {
      data.store_data[i] = new AreaData();
    }
    // A fresh save starts with STREET, index 0, at reg 1 and every other area at 0.
    data.store_data[0].reg = 1;
    return data;
  }
  public void Save() {
    File.WriteAllText(FilePath(), JsonUtility.ToJson(this));
  }
  public void SetMainPlace(ePlace place) {
    main_place = place;
  }
  public void SetMainArea(AreaData.eArea area) {
    main_area = area;
  }
  public void SetStoreReg(AreaData.eArea area, int reg) {
    store_data[(int)area].reg = reg;
  }
  public void SetPopularFood() {
    // Random.Range with ints leaves out the upper bound, so this picks one of the five foods, 0 to
    // 4.
    popular_food = (eFoodType)Random.Range(0, (int)eFoodType.Max);
  }
  public void SetCoinCount(int coin) {
    this.coin = coin;
  }
  public void SetClothes(int id, Clothes.Set set) {
    // Stores the caller's Set object itself, not a copy.
    worker[id].clothes = set;
  }
  public void SetClothesHead(int id, int head) {
    worker[id].clothes.head = head;
  }
  public void SetOpening() {
    opening = true;
  }
  public void AddStock(eFoodType food, int n) {
    stock[(int)food] += n;
  }
}
