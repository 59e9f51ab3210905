/*
 * Starts a scene. Start sets up the shared sprite, clothes, furniture and sound data and loads the
 * save. It takes the scene type and area from the save, then opens the map field, or the opening
 * field while data.opening is false.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
  public enum SceneType {
    Area,
    Villa,
  }
  public Data data;
  public SceneType scene_type;
  public Data.AreaData.eArea area;
  public TouchManager tm = new TouchManager();
  public Camera ui_camera;
  public Field field;

  void Start() {
    SpriteCommon.Init();
    SpriteClothes.Init();
    FurnitureData.Init();
    Sound.Init();
    data = Data.Load();
    scene_type = data.main_place == Data.ePlace.VILLA_AREA ? SceneType.Villa : SceneType.Area;
    area = data.main_area;
    // Comes after the load because UI.Init reads data.coin.
    UI.Init(this);
    OpenField(data.opening ? "FieldMap" : "FieldOpening");
  }
  void Update() {
    FixUI.FixUI.Update();
  }
  public void OpenField(string name) {
    field = Utils.Load("Prefab/Field/" + name, transform).GetComponent<Field>();
    field.Init(this);
  }
}
