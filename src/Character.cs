/*
 * A dog on a field. SetGraphics dresses its head, tops and bottoms renderers from its clothes ids,
 * direction and pose. SetPurpose fills its Target with a route to a named spot of its territory,
 * and Update walks that route one point at a time. SetTerritory must come before the spot methods,
 * and SetDepartureSpeech before the other speech methods.
 */
using UnityEngine;
using UnityEngine.Events;

public class Character : Entity {
  public enum Type {
    Dog,
  }
  public enum State {
    Stay,
  }
  private const float SPEED = 0.5f;
  private const float SPEECH_TIME = 1.5f;
  public int id;
  public Clothes.Set clothes = new Clothes.Set();
  public TouchEvent touch;
  public CharacterParts parts;
  public State state;
  public CharacterParts.Pose pose;
  public Target target = new Target();
  public Field field;
  public Territory territory;
  public Speech speech;
  public float expire_time = -1f;

  public void SetManager(Field field) {
    this.field = field;
  }
  public void SetDir(Dir dir) {
    this.dir = dir;
  }
  public void SetState(State state) {
    this.state = state;
  }
  public void SetPose(CharacterParts.Pose pose) {
    this.pose = pose;
  }
  // 負の値は期限なし
  public void SetExpireTime(float expire_time) {
    this.expire_time = expire_time;
  }
  public void SetTerritory(Territory territory) {
    this.territory = territory;
  }
  public void AddClothesHead(int id) {
    clothes.head = id;
  }
  public void SetGraphics() {
    // Facing right mirrors the sprites horizontally; every other direction is drawn unflipped.
    var flip = dir == Dir.Right;
    // A negative id leaves the renderer without a sprite and resets its colour to white.
    SetSprite(parts.head, clothes.head < 0 ? null : SpriteClothes.Head(clothes.head, dir, pose, 0), clothes.head < 0 ? Color.white : SpriteClothes.HeadColor(clothes.head), flip);
    // IndexToTops and IndexToBottoms turn 0 to 2 into the CharacterParts.Parts values for the
    // left, middle and right pieces.
    for(int i = 0; i < 3; i++) {
      var tops = (CharacterParts.Parts)SpriteClothes.IndexToTops[i];
      var bottoms = (CharacterParts.Parts)SpriteClothes.IndexToBottoms[i];
      SetSprite(parts.tops[i], clothes.tops < 0 ? null : SpriteClothes.Tops(clothes.tops, dir, pose, tops, 0), clothes.tops < 0 ? Color.white : SpriteClothes.TopsColor(clothes.tops), flip);
      SetSprite(parts.bottoms[i], clothes.bottoms < 0 ? null : SpriteClothes.Bottoms(clothes.bottoms, dir, pose, bottoms, 0), clothes.bottoms < 0 ? Color.white : SpriteClothes.BottomsColor(clothes.bottoms), flip);
    }
  }
  private void SetSprite(SpriteRenderer sr, Sprite sprite, Color color, bool flip) {
    sr.sprite = sprite;
    sr.color = color;
    sr.flipX = flip;
  }
  // フィールドのマスクの内側だけに表示する
  public void FieldCookingMask() {
    foreach(var sr in new SpriteRenderer[] { parts.head, parts.tops[0], parts.tops[1], parts.tops[2], parts.bottoms[0], parts.bottoms[1], parts.bottoms[2] }) {
      sr.gameObject.layer = LayerMask.NameToLayer("Field");
      sr.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
    }
  }
  public void SetPurposePos(Target.Purpose purpose) {
    transform.position = territory.GetSpot(purpose).position;
  }
  // 目的の場所の子は経由地
  public void SetPurpose(Target.Purpose purpose) {
    var spot = territory.GetSpot(purpose);
    target.SetPurpose(purpose, Route.SpecificID.None, spot.position, -1);
    // Waypoints are added in the spot's child order and the spot itself last, so the dog passes
    // through them before it arrives.
    foreach(Transform node in spot) {
      target.Add(node.position);
    }
    target.Add(spot.position);
  }
  void Update() {
    if(target.RouteCount() == 0) return;
    // Moves at most SPEED times the frame time toward the first route point, so a 0.1 s frame
    // moves it 0.05 units.
    Vector2 pos = Vector2.MoveTowards(transform.position, target.Route(0), SPEED * Time.deltaTime);
    transform.position = pos;
    // Within 0.01 the point counts as reached and is dropped, so the next frame heads for the
    // following point; Update stops once none remain.
    if(Vector2.Distance(pos, target.Route(0)) < 0.01f) {
      target.Remove(0);
    }
  }
  public void SetDepartureSpeech(UnityAction<Speech> finished = null) {
    // Replaces the speech reference with a new balloon under the dog at local (0.15, 0.3), which
    // then removes itself after SPEECH_TIME.
    speech = Utils.Load("Prefab/Common/Speech", transform).GetComponent<Speech>();
    Utils.SetPosition(speech.transform, new Vector2(0.15f, 0.3f));
    speech.Init(SPEECH_TIME, finished);
  }
  public void SetSpeechOpposite(float x) {
    Utils.SetPosition(speech.transform, new Vector2(x, speech.transform.localPosition.y));
  }
  public void SetSpeechMask(int layer) {
    speech.sr.gameObject.layer = layer;
  }
}
