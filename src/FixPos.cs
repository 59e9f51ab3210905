/*
 * Pins an object at an x, y offset from a camera; each call sets its world position from the
 * camera's current position.
 */
using UnityEngine;

namespace FixUI {
  public class FixPos {
    public float x, y;
    public GameObject obj;
    public Camera camera;

    public FixPos(float x, float y, GameObject obj, Camera camera) {
      this.x = x;
      this.y = y;
      this.obj = obj;
      this.camera = camera;
    }
    public void Fix() {
      obj.transform.position = camera.transform.position + new Vector3(x, y);
    }
  }
}
