/*
 * A harvestable item on a field that cycles through states. Touching a RIPE item stores a target
 * point and reports it to the owning FieldHarvest; DoReap moves RIPE to REAP, and FinishReap hides
 * the item and sets NONE. Update then waits NONE_TIME seconds, makes it invisible, and fades alpha
 * back up over GROW_TIME in GROW before returning to RIPE. Update does nothing until Init has run
 * to the end.
 */
using UnityEngine;
using static Data;

public class Harvest : MonoBehaviour {
  public enum eState {
    NONE,
    GROW,
    RIPE,
    REAP,
  }
  private const float NONE_TIME = 4.7f;
  private const float GROW_TIME = 0.3f;

  private eFoodType type;
  [HideInInspector]
  public bool init;
  public eState state = eState.RIPE;
  public FieldHarvest field;
  public TouchEvent touch;
  public Vector2 target_pos;
  float timeout;
  private float default_alpha = 1f;
  public SpriteRenderer sr;

  public void Init(FieldHarvest field) {
    this.field = field;
    type = Common.FieldToFoodType(field.type);
    touch = GetComponentInChildren<TouchEvent>();
    if(touch == null) {
      Utils.Error("TouchEvent Component is Not Exisit.");
      return;
    }
    touch.gameObject.layer = LayerMask.NameToLayer("Sub Contents");
    // Both press and drag go to OnTouchUp; only a RIPE item reacts.
    touch.ClickDown.AddListener(() => OnTouchUp(touch));
    touch.ClickMove.AddListener(() => OnTouchUp(touch));

    sr = GetComponent<SpriteRenderer>();
    // Saved so regrowth fades back to the sprite's original alpha, not to 1.
    default_alpha = sr.color.a;
    init = true;
  }
  private void ChangeState(eState state) {
    this.state = state;
  }
  private Vector2 MakeTargetPos() {
    Vector2 vec = Vector2.zero;
    // A world-space point offset from the item, chosen per food type; any other type yields the
    // zero vector.
    if(type == eFoodType.APPLE) {
      vec = transform.TransformPoint(new Vector2(0.07f, -0.05f));
    } else if(type == eFoodType.BANANA) {
      vec = transform.TransformPoint(new Vector2(0.07f, -0.25f));
    } else if(type == eFoodType.GRAPE) {
      vec = transform.TransformPoint(new Vector2(0.05f, -0.05f));
    } else if(type == eFoodType.FISH) {
      vec = transform.TransformPoint(new Vector2(0.05f, -0.05f));
    } else if(type == eFoodType.MUSHROOM) {
      vec = transform.TransformPoint(new Vector2(0.05f, -0.05f));
    }
    return vec;
  }
  private void Update () {
    if(init == false) return;
    if(state == eState.NONE) {
      if(GrowTimer()) {
        sr.color = Utils.Alpha(sr.color, 0f);
        ChangeState(eState.GROW);
      }
    } else if(state == eState.GROW) {
      // Alpha rises by deltaTime / 0.3 each frame, so 0 reaches 1 in about 0.3 seconds, then is
      // clamped to default_alpha.
      sr.color = Utils.Alpha(sr.color, sr.color.a + Time.deltaTime / GROW_TIME);
      if(sr.color.a >= default_alpha) {
        sr.color = Utils.Alpha(sr.color, default_alpha);
        ChangeState(eState.RIPE);
      }
    }
  }
  /// <summary>
  /// Accumulates only while called in NONE and resets when it fires, so each wait starts from zero.
  /// </summary>
  private bool GrowTimer() {
    timeout += Time.deltaTime;
    if(timeout >= NONE_TIME) {
      timeout = 0f;
      return true;
    }
    return false;
  }
  private void StartGrow() {}
  public void OnTouchDown(TouchEvent touch) {}
  public void OnTouchUp(TouchEvent touch) {
    if(state != eState.RIPE) return;
    target_pos = MakeTargetPos();
    field.OnTouchHarvest(this);
  }
  /// <summary>
  /// Returns whether reaping started; false while already reaping or regrowing, so one item is
  /// reaped once per cycle.
  /// </summary>
  public bool DoReap() {
    if(state == eState.RIPE) {
      ChangeState(eState.REAP);
      return true;
    }
    return false;
  }
  public void FinishReap() {
    ChangeState(eState.NONE);
    sr.color = Utils.Alpha(sr.color, 0f);
  }
  public void SetEnabled(bool enable) {
    touch.SetEnabled(enable);
  }
}
