/*
 * A speech balloon that counts its time down each frame, then destroys itself and hands itself to
 * the finished callback, if one was given.
 */
using UnityEngine;
using UnityEngine.Events;

public class Speech : MonoBehaviour {
  public SpriteRenderer sr;
  private float limit;
  private UnityAction<Speech> finished;

  public void Init(float limit, UnityAction<Speech> finished) {
    this.limit = limit;
    this.finished = finished;
    sr.sprite = SpriteCommon.GetBalloon();
  }
  void Update() {
    limit -= Time.deltaTime;
    if(limit <= 0f) {
      Destroy(gameObject);
      if(finished != null) {
        finished(this);
      }
    }
  }
}
