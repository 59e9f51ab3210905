/*
 * The base for a field screen. Init copies the Manager's data and area, marks the opening, gathers
 * every Territory below the field and puts the main dog under the first one. The next FieldUpdate,
 * which subclasses call from Update, ends the opening and runs the Post hook. Close detaches the
 * field from its Manager and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Field : MonoBehaviour {
  public enum Type {
    Map,
    Opening,
    HarvestApple,
    HarvestBanana,
    HarvestGrape,
    HarvestFish,
    HarvestMushroom,
  }
  public enum State {
    None,
    Open,
  }
  public Manager m;
  public Data data;
  public Type type;
  public Data.AreaData.eArea area;
  public State state;
  public Character main_dog;
  private bool opening;
  private List<Territory> territories = new List<Territory>();

  public virtual void Init(Manager m) {
    SetProperty(m);
    OpenFrame();
    SetTerritory();
    // Needs SetTerritory first; with no Territory below the field, territories[0] throws.
    main_dog = Utils.Load("Prefab/Character/Dog", GetDefaultTerritory().transform).GetComponent<Character>();
    main_dog.id = data.main_id;
    // Shares the saved worker's Set, so changing the dog's clothes changes the save data too.
    main_dog.clothes = data.worker[data.main_id].clothes;
  }
  public void SetProperty(Manager m) {
    this.m = m;
    data = m.data;
    area = m.area;
  }
  // 開く演出は次のフレームで終わる
  public void OpenFrame() {
    opening = true;
  }
  public void FieldUpdate() {
    if(opening) {
      opening = false;
      CompletedOpen(true);
    }
  }
  protected virtual void CompletedOpen(bool first_time) {
    Post();
  }
  protected virtual void Post() {}
  public void SetTerritory() {
    Utils.SetList(transform, territories);
  }
  public Territory GetTerritory(Territory.Type type) {
    return territories.Find(t => t.type == type);
  }
  public virtual Territory GetDefaultTerritory() {
    return territories[0];
  }
  public void SetCancelTouchEvent(UnityAction action) {
    // TouchManager runs this when a press lands on no TouchEvent.
    m.tm.cancel = action;
  }
  public virtual void Close(bool immediate = false) {
    m.field = null;
    Destroy(gameObject);
  }
  public static void ButtonEnabled(ButtonObject b) {
    ButtonDisabled(b, 1f, true);
  }
  /// <summary>
  /// Objects without a SpriteRenderer only have their touch switched.
  /// </summary>
  public static void ButtonDisabled(ButtonObject b, float alpha, bool touch) {
    b.SetEnabled(touch);
    var sr = b.GetComponent<SpriteRenderer>();
    if(sr != null) {
      sr.color = Utils.Alpha(sr.color, alpha);
    }
  }
}
