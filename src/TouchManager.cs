/*
 * Turns the host's reports of which TouchEvent is under the finger into that object's events. A
 * press remembers an enabled object, and a move reports a change of object. A release gives
 * ClickUp when it ends on the pressed object and Cancel otherwise.
 */
using UnityEngine.Events;

// 指の下の TouchEvent をホストから受け取る
public class TouchManager {
  public const int Normal = 0;
  public const int Ignore = 1;
  private int mode = Normal;
  public UnityAction cancel;
  private TouchEvent pressed;
  private TouchEvent over;

  public void SetMode(int mode) {
    this.mode = mode;
  }
  private bool Pass(TouchEvent touch) {
    return mode != Ignore && touch != null && touch.enabled;
  }
  public void Down(TouchEvent touch) {
    if(mode == Ignore) return;
    // A press on empty space runs the callback set through Field.SetCancelTouchEvent.
    if(touch == null && cancel != null) {
      cancel();
    }
    pressed = over = Pass(touch) ? touch : null;
    if(pressed != null) {
      pressed.ClickDown.Invoke();
    }
  }
  public void Move(TouchEvent touch) {
    if(touch == over) return;
    over = touch;
    if(Pass(touch)) {
      touch.ClickMove.Invoke();
    }
  }
  public void Up(TouchEvent touch) {
    var down = pressed;
    pressed = over = null;
    if(!Pass(down)) return;
    if(touch == down) {
      down.ClickUp.Invoke();
    } else {
      down.Cancel.Invoke();
    }
  }
}
