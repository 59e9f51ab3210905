/*
 * Links a button's TouchEvent and Animator so callers can add click and cancel callbacks, switch
 * touch on or off, and play or freeze animations; Init must run first, since every other method
 * uses the components it fetches.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonObject : MonoBehaviour {
  public enum State {
    Enabled,
    Pressed,
    Disabled,
    Max,
  }
  public enum ButtonStyle {
    Normal,
    Concate,
    ConcateTerm,
    ArrowDown,
    ArrowUp,
    ArrowLeft,
    ArrowRight,
    PaletteNormal,
    PaletteExterior,
    PaletteInterior,
    SepareteOrange,
  }
  public int id;
  public SpriteRenderer mark;
  private TouchEvent touch;
  private Animator animator;

  public void Init() {
    touch = GetComponent<TouchEvent>();
    animator = GetComponent<Animator>();
  }
  public void AddClick(UnityAction action) {
    touch.ClickUp.AddListener(action);
  }
  public void AddCancel(UnityAction action) {
    touch.Cancel.AddListener(action);
  }
  public void SetMarkSprite(Sprite sprite) {
    mark.sprite = sprite;
  }
  public void Stop() {
    animator.speed = 0f;
  }
  /// <summary>
  /// Starts the state from its beginning at speed 1, which also undoes Stop.
  /// </summary>
  public void SetAnimation(string name) {
    Utils.Play(animator, name, 0f);
  }
  public void SetEnabled(bool enabled) {
    touch.SetEnabled(enabled);
  }
}
