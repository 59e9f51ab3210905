/*
 * The four events TouchManager fires on an object; while enabled is false, TouchManager fires none
 * of them.
 */
using UnityEngine;
using UnityEngine.Events;

public class TouchEvent : MonoBehaviour {
  public UnityEvent ClickDown = new UnityEvent();
  public UnityEvent ClickMove = new UnityEvent();
  public UnityEvent ClickUp = new UnityEvent();
  public UnityEvent Cancel = new UnityEvent();

  public void SetEnabled(bool enabled) {
    this.enabled = enabled;
  }
}
