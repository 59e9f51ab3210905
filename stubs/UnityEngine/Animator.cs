// Stand-in for the Unity engine: remembers the animation state last played (nothing animates).
namespace UnityEngine;

public class Animator : Behaviour {
  public float speed = 1;
  public string state { get; private set; }
  public float normalizedTime { get; private set; }

  public void Play(string stateName, int layer, float normalizedTime) {
    state = stateName;
    this.normalizedTime = normalizedTime;
  }
}
