/*
 * Static UI state for the current Manager, set by Init. coin is the amount shown: it is copied
 * from the save once, and AddCoinUI then changes it without touching data.coin.
 */
using UnityEngine;

public static class UI {
  public static Manager m;
  public static int coin;
  public static bool bottom_contents_enabled;
  public static bool finished;

  public static void Init(Manager m) {
    UI.m = m;
    coin = m.data.coin;
    bottom_contents_enabled = true;
    finished = false;
  }
  public static Camera GetUICamera() {
    return m.ui_camera;
  }
  // マップのボタンをもう一度押すとマップを閉じる
  public static void CancelControllerButton(UIBottomContents.ControllerType type) {
    if(type == UIBottomContents.ControllerType.Map && m.field is FieldMap) {
      m.field.Close();
    }
  }
  public static void Finished() {
    finished = true;
    _disabledUIBottomContents();
  }
  public static void _disabledUIBottomContents() {
    bottom_contents_enabled = false;
  }
  public static void AddCoinUI(int n) {
    coin += n;
  }
}
