/*
 * Draws a horizontal gauge by resizing a sliced bar sprite's width and animates it toward a target
 * fraction. Init sets the full width (max) and resets to empty; Set records a target, and Update
 * moves current_per by 0.1 every 0.1 seconds until it reaches the target, resizing the bar each
 * step. At 100% or more the bar switches to its full look, by color for Simple and Timer and by
 * sprite otherwise, unless SetFixSprite turned switching off.
 */
using UnityEngine;

public class Gauge : MonoBehaviour {
  public enum Style {
    Normal,
    Simple,
    Timer,
    Max,
  }
  public Style style;
  private static readonly Color SimpleBarMiddle = new Color(1f, 0.48f, 0f);
  private static readonly Color SimpleBarFull = new Color(0.37f, 0.94f, 0f);
  /// <summary>
  /// Bar widths passed to Init as size.
  /// </summary>
  public const float Short = 0.18f;
  public const float Middle = 0.27f;
  public const float Long = 0.49f;
  public const float Motivation = 0.7f;  // やる気ゲージ用
  public SpriteRenderer bar;
  public SpriteRenderer bg;
  public SpriteRenderer outline;
  public CustomText text;
  private float max;
  private float current_per;
  private float target_per;
  private float elapsed_time;
  private bool fix_sprite;
  public void Init(float size = Short) {
    if(style == Style.Timer) {
      // Timer takes its width from the existing background, 0.02 narrower; other styles widen the
      // background to size + 0.02 and the outline to size + 0.04, e.g. Short gives bar 0.18,
      // background 0.20, outline 0.22.
      max = bg.size.x - 0.02f;
      text.Init();
    } else {
      max = size;
      bg.size = new Vector2(max + 0.02f, bg.size.y);
      if(outline != null) {
        outline.size = new Vector2(max + 0.04f, outline.size.y);
      }
    }
    current_per = 0f;
    target_per = 0f;
    bar.size = new Vector2(0f, bar.size.y);
		fix_sprite = false;
  }
  public void Set(float per, bool immediate = false) {
    target_per = per;
    if(immediate) {
      SetSlicedSize(per);
      current_per = per;
    }
  }
  void Update() {
    // Exact float comparison works because Increase and Decrease clamp current_per to exactly
    // target_per.
    if(current_per != target_per) {
      elapsed_time += Time.deltaTime;
      // Steps are 0.1 each, so going from 0 to 1 takes about ten steps, roughly one second.
      if(elapsed_time >= 0.1f) {
        elapsed_time = 0f;
        if(current_per < target_per) {
          Increase();
        }
        else if (current_per > target_per) {
          Decrease();
        }
        SetSlicedSize(current_per);
      }
    }

  }
  public void SetFixSprite(bool fix_sprite) {
    this.fix_sprite = fix_sprite;
  }
  private void SetSlicedSize(float per) {
    // Width is max times the fraction before Utils.Ceil3rd, e.g. Middle at 0.5 gives 0.135.
    bar.size = new Vector2(Utils.Ceil3rd(max * per), bar.size.y);
    if(fix_sprite == false) {
      SetBar(per >= 1f? SpriteCommon.GaugeBar.Full : SpriteCommon.GaugeBar.Middle);
    }
  }
  private void SetBar(SpriteCommon.GaugeBar gauge_bar) {
    if(style == Style.Simple || style == Style.Timer) {
      // The existing alpha is carried over so swapping colors does not undo a fade.
      var alpha = bar.color.a;
      bar.color = gauge_bar == SpriteCommon.GaugeBar.Full?
        SimpleBarFull : SimpleBarMiddle;
      bar.color = Utils.Alpha(bar.color, alpha);
    } else {
      bar.sprite = SpriteCommon.GetGaugeBar(gauge_bar);
    }
  }
  public void SetText(string str) {
    text.SetText(str);
  }
  public void SetSprite(Sprite sprite) {
    bar.sprite = sprite;
  }
  private void SetMask(SpriteRenderer sr, SpriteMaskInteraction mask = SpriteMaskInteraction.VisibleInsideMask) {
    sr.maskInteraction = mask;
    sr.gameObject.layer = LayerMask.NameToLayer("Field");
  }
  public void FieldCustom(SpriteMaskInteraction mask = SpriteMaskInteraction.VisibleInsideMask) {
    SetMask(bar, mask);
    SetMask(bg, mask);
    if(outline != null) {
      SetMask(outline, mask);
    }
    if(text != null) {
      text.gameObject.layer = LayerMask.NameToLayer("Field");
    }
  }
  private void Increase() {
    current_per += 0.1f;
    if(current_per > target_per) {
      current_per = target_per;
    }
  }
  private void Decrease() {
    current_per -= 0.1f;
    if(current_per < target_per) {
      current_per = target_per;
    }
  }
}
